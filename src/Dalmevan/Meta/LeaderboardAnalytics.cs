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
        
        private void SendEvent(string eventName)
        {
        }
    }
}
