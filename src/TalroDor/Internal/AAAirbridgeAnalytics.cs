using System.Collections.Generic;
using TalroDor.Internal.Settings;

namespace TalroDor.Internal
{
    /// <summary>
    /// Ad impressions for the Airbridge attribution, sent as analytics events of type "airbridge".
    /// </summary>
    public static class AAAirbridgeAnalytics
    {
        public static void FSImpression(string placement)
        {
            AAAnalytics.TrackCustomEvent("fs_impression", new Dictionary<string, object> { { AAAnalytics.placementName, placement } }, "airbridge");
        }

        public static void RVImpression(string placement)
        {
            AAAnalytics.TrackCustomEvent("rv_impression", new Dictionary<string, object> { { AAAnalytics.placementName, placement } }, "airbridge");
        }
    }
}
