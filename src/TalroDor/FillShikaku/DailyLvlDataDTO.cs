using System;
using System.Collections.Generic;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// The content of DailyLvlData.json (daily A/B variant 1): for each day, keyed by its local date
    /// as yyyy-MM-dd, whether its level was played.
    /// </summary>
    [Serializable]
    public class DailyLvlDataDTO
    {
        public Dictionary<string, DayData> DateStarted;

        [Serializable]
        public struct DayData
        {
            public bool Played;
        }
    }
}
