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

        /// <summary>
        /// The Resources text file of the Unity Ads ids: "key:value" lines, read by
        /// AAUnityAds.GetUnityAdsId into the fields below.
        /// </summary>
        public const string _3PLSettingFile = "3PLSettings";

        /// <summary>
        /// The Unity Ads game ids and placement ids of each platform, from the file above.
        /// </summary>
        public static string UnityAdsGameAndroid, UnityAdsGameIOS;
        public static string UnityFullscreenIDAndroid, UnityRewardedIDAndroid, UnityBannerIDAndroid;
        public static string UnityFullscreenIDIOS, UnityRewardedIDIOS, UnityBannerIDIOS;
    }
}
