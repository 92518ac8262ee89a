namespace TalroDor.Ads
{
    /// <summary>
    /// The keys of the ads' settings (AAConfig).
    /// </summary>
    public static class AdsConfigKeys
    {
        /// <summary>
        /// The interstitials to see before the start bonus video is offered (0 by default).
        /// </summary>
        public const string INTERSTITIALS_DISTINCT_BEFORE_START_RV = "INTERSTITIALS_DISTINCT_BEFORE_START_RV";
    }
}
