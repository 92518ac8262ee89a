namespace TalroDor.Internal
{
    /// <summary>
    /// The ads variant of the player: with ads, or without them when the remote config turns ads
    /// off (AARemoteConfig.CAN_DISPLAY_ADS). The ads are loaded only in the variant with ads.
    /// </summary>
    public static class AdsVariants
    {
        public const string AB_WITH_ADS = "AB_WITH_ADS";
        public const string AB_WITHOUT_ADS = "AB_WITHOUT_ADS";

        public static string Get()
        {
            return AARemoteConfig.CAN_DISPLAY_ADS ? AB_WITH_ADS : AB_WITHOUT_ADS;
        }
    }
}
