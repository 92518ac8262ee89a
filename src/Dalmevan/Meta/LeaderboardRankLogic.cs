using UnityEngine;

namespace Dalmevan.Meta
{
    /// <summary>
    /// Holds the player's previous and new score and rank state, together with the rank data it
    /// reads from.
    /// </summary>
    public class LeaderboardRankLogic
    {
        /// <summary>
        /// Readonly, so the rank data can only be set at construction.
        /// </summary>
        private readonly LeaderboardRankData _data;

        /// <summary>
        /// Private setters mean only this class updates the rank and score state. Other classes can
        /// only read it.
        /// </summary>
        public int PlayerRank { get; private set; }
        public int PreviousRank { get; private set; }
        public int NewRank { get; private set; }
        public int RankStep { get; private set; }
        public int PreviousScore { get; private set; }
        public int NewScore { get; private set; }
        public bool RankUp { get; private set; }

        public void Initialize(int previousScore, int newScore)
        {
        }

        public int GetPlayerRank()
        {
            return 0;
        }

        public int GetNextRank(int previousScore, int newScore)
        {
            return 0;
        }

        public int GetNextRankFromStep(int previousScore, int newScore, int rankStep)
        {
            return 0;
        }

        public LeaderboardBackgroundColors GetPlayerBackgroundsColors()
        {
            return new LeaderboardBackgroundColors();
        }

        /// <summary>
        /// Calls that pass only a rank use isPlayer false.
        /// </summary>
        public LeaderboardBackgroundColors GetBackgroundColorsByRank(int rank, bool isPlayer = false)
        {
            return new LeaderboardBackgroundColors();
        }

        public Sprite GetPlayerMedal()
        {
            return null;
        }

        public Sprite GetMedalByRank(int rank)
        {
            return null;
        }

        public void SaveNewRank()
        {   
        }

        public int GetRankEarned(int newScore)
        {
            return 0;
        }
    }
}
