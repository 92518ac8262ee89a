namespace TalroDor.Internal
{
    /// <summary>
    /// The ads manager's mediation: which network serves the ads.
    /// </summary>
    [System.Serializable]
    public class MediationManager
    {
        public AdProvider currentAdProvider;
    }
}
