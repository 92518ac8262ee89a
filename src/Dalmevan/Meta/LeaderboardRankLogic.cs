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
        private readonly int _boardSize;
        // The player's ranks on the whole board before and after the climb, 0 until Initialize
        private int _rankBefore;
        private int _rankAfter;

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

        /// <summary>
        /// The rank logic of a climb shown on a board of boardSize places.
        /// </summary>
        public LeaderboardRankLogic(LeaderboardRankData data, int boardSize)
        {
            _data = data;
            _boardSize = boardSize;
        }

        public LeaderboardRankLogic(LeaderboardConfig config, LeaderboardPlayerInfo playerInfo)
        {
            _config = config;
            _playerInfo = playerInfo;
        }

        /// <summary>
        /// Starts a climb for the points won from previousScore to newScore: from the player's rank
        /// to GetNextRank. PlayerRank, PreviousRank and NewRank are places on the climb board, 1 at
        /// the top: the player ends at the top and starts one place lower for every RankStep ranks
        /// gained, a place standing for as many ranks as it takes to fit the climb on the board.
        /// </summary>
        public void Initialize(int previousScore, int newScore)
        {
            PreviousScore = previousScore;
            NewScore = newScore;
            _rankBefore = GetSavedRank();
            _rankAfter = GetNextRank(previousScore, newScore);
            RankUp = _rankAfter < _rankBefore;
            int gain = Mathf.Max(0, _rankBefore - _rankAfter);
            RankStep = Mathf.Max(1, Mathf.CeilToInt(gain / (float) (_boardSize - 1)));
            NewRank = LeaderboardConst.firstRank;
            PreviousRank = PlayerRank = NewRank + Mathf.CeilToInt(gain / (float) RankStep);
        }

        /// <summary>
        /// The player's rank on the board: during a climb the rank of the place reached, else the
        /// rank kept.
        /// </summary>
        public int GetPlayerRank()
        {
            return _rankAfter == 0 ? GetSavedRank() : GetRankAtPlace(PlayerRank);
        }

        /// <summary>
        /// The rank the player reaches when the score goes from previousScore to newScore: each
        /// point passes a share of the players ahead that grows with the win/lose ratio (5% of them
        /// at a ratio of 50), so the climb slows near the top.
        /// </summary>
        public int GetNextRank(int previousScore, int newScore)
        {
            int rank = GetSavedRank();
            int gain = Mathf.CeilToInt((rank - LeaderboardConst.firstRank) * (newScore - previousScore) * WinLoseRatioManager.GetRatio() / 1000f);
            return Mathf.Clamp(rank - gain, LeaderboardConst.firstRank, LeaderboardConst.lastRank);
        }

        /// <summary>
        /// The next rank, at most rankStep ranks above the player's.
        /// </summary>
        public int GetNextRankFromStep(int previousScore, int newScore, int rankStep)
        {
            return Mathf.Max(GetNextRank(previousScore, newScore), GetSavedRank() - rankStep);
        }

        /// <summary>
        /// The rank shown at a place of the climb board: the rank the player leaves at the place the
        /// climb starts from, else the new rank plus RankStep ranks a place.
        /// </summary>
        public int GetRankAtPlace(int place)
        {
            if (place == PreviousRank)
                return _rankBefore;
            return Mathf.Min(LeaderboardConst.lastRank, _rankAfter + (place - NewRank) * RankStep);
        }

        /// <summary>
        /// The rank kept for the player; one with no rank yet is last.
        /// </summary>
        private int GetSavedRank()
        {
            int rank = LeaderboardDataManager.GetPlayerRank();
            return rank == -1 ? LeaderboardConst.lastRank : rank;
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

        /// <summary>
        /// Keeps the rank the climb reaches as the player's rank.
        /// </summary>
        public void SaveNewRank()
        {   
            LeaderboardDataManager.SetPlayerRank(_rankAfter);
        }

        /// <summary>
        /// The rank the climb's points earn.
        /// </summary>
        public int GetRankEarned(int newScore)
        {
            return GetNextRank(PreviousScore, newScore);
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
