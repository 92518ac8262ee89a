/*
 * Loads the settings asset from Resources on the first read of Data and caches it for later reads.
 */
using UnityEngine;

namespace TalraTia.Tool.QuaroVik
{
    public static class DalmevanTuneSettings
    {
        public const string dataPath = "DalmevanTuneSettings";
        private static DalmevanTuneSettingsData data;

        public static DalmevanTuneSettingsData Data
        {
            get
            {
                // Resources.Load returns null when no asset exists at dataPath, so the load is
                // tried again on every access until it succeeds.
                if (data == null)
                    data = Resources.Load<DalmevanTuneSettingsData>(dataPath);

                return data;
            }
        }
    }
}
