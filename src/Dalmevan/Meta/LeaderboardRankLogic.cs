using System.Collections.Generic;
using TalroDor.Internal;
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
        private readonly LeaderboardConfig _config;
        private readonly LeaderboardPlayerInfo _playerInfo;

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

        /// <summary>
        /// True once the climb has brought the player's rank to the new rank.
        /// </summary>
        public bool IsRankProgressionCompleted => PlayerRank == NewRank;

        public LeaderboardRankLogic(LeaderboardRankData data)
        {
            _data = data;
        }

        public LeaderboardRankLogic(LeaderboardConfig config, LeaderboardPlayerInfo playerInfo)
        {
            _config = config;
            _playerInfo = playerInfo;
        }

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

        /// <summary>
        /// Moves the player's rank one rank toward the new rank, and returns it.
        /// </summary>
        public int NextRank()
        {
            if (!IsRankProgressionCompleted)
                PlayerRank += PlayerRank > NewRank ? -1 : 1;
            return PlayerRank;
        }

        /// <summary>
        /// One step of the climb: the player moves one rank, and the step animates and then stays on
        /// screen for the rank data's durations, in seconds.
        /// </summary>
        public (float animationDuration, float showDuration, int rankTarget) MakeNextProgression()
        {
            return (_data.rankAnimationDuration, _data.rankShowDuration, NextRank());
        }

        /// <summary>
        /// The leaderboardSize slots around the player's rank, within ranks 1 to numberOfPlayers: the
        /// player is in the middle of them, except near the top or the bottom of the board, where
        /// they stop at its edge. A player with no rank (-1) is last. The player's slot holds the
        /// player's info; the others hold a simulated player named from the nickname list.
        /// </summary>
        public List<LeaderboardSlotInfo> GetNearPlayerSlots()
        {
            int playerRank = LeaderboardDataManager.GetPlayerRank();
            if (playerRank == -1)
                playerRank = _config.numberOfPlayers;

            int lastFirstRank = Mathf.Max(LeaderboardConst.firstRank, _config.numberOfPlayers - _config.leaderboardSize + 1);
            int firstRank = Mathf.Clamp(playerRank - _config.leaderboardSize / 2, LeaderboardConst.firstRank, lastFirstRank);
            List<string> names = NicknameManager.instance.nicknames.value;
            var slots = new List<LeaderboardSlotInfo>();
            for (int rank = firstRank; rank < firstRank + _config.leaderboardSize && rank <= _config.numberOfPlayers; rank++)
            {
                bool isPlayer = rank == playerRank;
                var playerInfo = isPlayer ? _playerInfo : new LeaderboardPlayerInfo { playerName = names[(rank - 1) % names.Count] };
                slots.Add(new LeaderboardSlotInfo(playerInfo, rank) { isPlayer = isPlayer });
            }
            return slots;
        }
    }
}
