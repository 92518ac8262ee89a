using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The AA SDK's counters, kept in PlayerPrefs.
    /// </summary>
    public static class AAPlayerPrefs
    {
        /// <summary>
        /// The number of sessions started, this one included.
        /// </summary>
        public static int SESSION_ID
        {
            get => PlayerPrefs.GetInt("AA_SESSION_ID");
            set => PlayerPrefs.SetInt("AA_SESSION_ID", value);
        }

        public static int TOTAL_REWARDED_VIDEOS_SHOWED
        {
            get => PlayerPrefs.GetInt("AA_TOTAL_REWARDED_VIDEOS_SHOWED");
            set => PlayerPrefs.SetInt("AA_TOTAL_REWARDED_VIDEOS_SHOWED", value);
        }

        /// <summary>
        /// Whether "no ads" was bought: interstitials and the banner are then no longer shown.
        /// </summary>
        public static bool NO_ADS
        {
            get => PlayerPrefs.GetInt("AA_NO_ADS") == 1;
            set => PlayerPrefs.SetInt("AA_NO_ADS", value ? 1 : 0);
        }
    }
}
