namespace TalroDor.Internal
{
    /// <summary>
    /// Build options of the AA SDK.
    /// </summary>
    public static class AABuildDefines
    {
        /// <summary>
        /// Whether the build carries the third-party ads SDK (Unity Ads).
        /// </summary>
        public static bool Are3PLAdsEnabled = true;
    }
}
