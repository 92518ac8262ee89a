// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): there is no analytics server here.
// Initialize and every design or progression event sent are recorded and printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        /// <summary>What was sent, in order: "initialize", then each event with its fields.</summary>
        public static readonly List<string> Sent = new List<string>();

        public static void Initialize() => Record("initialize");

        public static void NewDesignEvent(string eventName, IDictionary<string, object> customFields = null) =>
            Record(customFields == null ? eventName : eventName + " " + string.Join(", ", customFields.Select(f => f.Key + "=" + f.Value)));

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01) =>
            Record("progression " + progressionStatus + " " + progression01);

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score,
            IDictionary<string, object> customFields = null) =>
            Record("progression " + progressionStatus + " " + progression01 + " score=" + score +
                   (customFields == null ? "" : ", " + string.Join(", ", customFields.Select(f => f.Key + "=" + f.Value))));

        static void Record(string text)
        {
            Sent.Add(text);
            Console.Error.WriteLine("[Analytics] " + text);
        }
    }
}
