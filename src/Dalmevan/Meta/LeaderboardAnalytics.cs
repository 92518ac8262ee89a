using System.Collections.Generic;
using TalroDor.Internal.Settings;

namespace Dalmevan.Meta
{
    /// <summary>
    /// Leaderboard creates a new instance for each event it sends.
    /// </summary>
    public class LeaderboardAnalytics
    {
        private readonly LeaderboardRankLogic _rankLogic;
        
        public void SendShowLeaderboardEvent()
        {
            SendEvent("leaderboard_show");
        }
        
        public void SendHideLeaderboardEvent()
        {
            SendEvent("leaderboard_hide");
        }

        /// <summary>
        /// Sent before each rank step of the climb, with how long the step lasts in seconds.
        /// </summary>
        public void OnBeforeRankAnimationSetup(float duration)
        {
            AAAnalytics.TrackCustomEvent("leaderboard_rank_animation", new Dictionary<string, object> { { "duration", duration } });
        }
        
        private void SendEvent(string eventName)
        {
            AAAnalytics.TrackCustomEvent(eventName);
        }
    }
}
