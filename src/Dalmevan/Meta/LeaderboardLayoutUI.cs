using System.Collections.Generic;
using UnityEngine;

namespace Dalmevan.Meta
{
    /// <summary>
    /// Lays out the leaderboard rows and the player's own row, and owns the rank logic they draw
    /// from.
    /// </summary>
    public class LeaderboardLayoutUI
    {
        /// <summary>
        /// Readonly fields can only be assigned in a constructor or initializer, so these
        /// references stay fixed for the life of the layout.
        /// </summary>
        private readonly LeaderboardLayout _leaderboard;
        private readonly LeaderboardData _leaderboardData;
        private readonly RectTransform _slotParent;
        private readonly LeaderboardPlayerSlot _slotPrefab;
        private readonly List<LeaderboardPlayerSlot> _slots;
        private LeaderboardPlayerInfo _playerInfo;
        
        public LeaderboardPlayerSlot PlayerSlot { get; private set; }
        /// <summary>
        /// Exposed read-only so callers cannot add or remove slots through it. The underlying list
        /// can still change when this class updates it.
        /// </summary>
        public IReadOnlyList<LeaderboardPlayerSlot> Slots => _slots;
        /// <summary>
        /// Get-only, so the same rank logic instance serves every refresh of this layout.
        /// </summary>
        public LeaderboardRankLogic RankLogic { get; }
        
        public void Fill(LeaderboardPlayerInfo playerInfo)
        {
        }

        public void MovePlayerSlotInLayoutTransform()
        {
        }

        private void ReturnPlayerSlotToOriginalTransform()
        {
        }

        public void FocusOnSlotIndex(int index)
        {
        }

        public void RefreshPlayerRank()
        {
        }

        public void MoveLastSlots()
        {
        }
        
        public void SwitchLastSlotIndex()
        {
        }

        private void MoveLowerRankedPlayerDown()
        {
        }

        public void Clear()
        {
        }

        private void MoveHigherRankedPlayerUp()
        {
        }

        private void MoveLastSlotAtTheTop()
        {
        }

        private void MoveFirstSlotAtTheBottom()
        {
        }

        private LeaderboardPlayerSlot Instantiate()
        {
            return null;
        }

        private void CreateSlots()
        {
        }

        private void UpdateSlots()
        {
        }

        private void InitNonPlayerSlot(LeaderboardPlayerSlot slot, Vector2 anchoredPosition, int rank)
        {
        }

        private void InitPlayerSlot(Vector2 anchoredPosition, int rank)
        {
        }

        private LeaderboardSlotInfo CreateSlotInfo(int rank, bool isPlayer)
        {
            return null;
        }

        private void OnPlayerNameChanged(string newName)
        {
        }
    }
}
