namespace TalroDor.Internal
{
    /// <summary>
    /// The network that serves the ads. AirBridge tracks its own impressions; for the others
    /// AASauce sends them to AAAirbridgeAnalytics.
    /// </summary>
    public enum AdProvider
    {
        UnityAds,
        AirBridge
    }
}
