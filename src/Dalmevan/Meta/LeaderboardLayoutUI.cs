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
        public Transform transform => _leaderboard.transform;
        /// <summary>
        /// Game time in milliseconds, the unit of the layout animation's durations.
        /// </summary>
        public float Time => UnityEngine.Time.time * 1000f;
        public float DeltaTime => UnityEngine.Time.deltaTime * 1000f;

        public LeaderboardLayoutUI(LeaderboardLayout leaderboard)
        {
            _leaderboard = leaderboard;
            _leaderboardData = leaderboard.LeaderboardData;
            _slotParent = leaderboard.SlotParent;
            _slotPrefab = _leaderboardData.slotPrefab;
            _slots = new List<LeaderboardPlayerSlot>();
            _playerInfo = _leaderboardData.PlayerInfo;
            RankLogic = new LeaderboardRankLogic(leaderboard._leaderboardRankData, _leaderboardData.slotCount);
            CreateSlots();
        }
        
        /// <summary>
        /// The player's slot shows this player info.
        /// </summary>
        public void Fill(LeaderboardPlayerInfo playerInfo)
        {
            _playerInfo = playerInfo;
        }

        public void MovePlayerSlotInLayoutTransform()
        {
        }

        private void ReturnPlayerSlotToOriginalTransform()
        {
        }

        /// <summary>
        /// Where the slot stands on the board at a time of the climb: 1 is the top slot, 0 the
        /// bottom one, the slots being spaced by their height and the spacing.
        /// </summary>
        public Vector2 GetSlotAnchoredPositionAtTime(float time, LeaderboardPlayerSlot slot)
        {
            float y = -(1 - time) * (_slots.Count - 1) * (slot.Height + _leaderboardData.spacing);
            return new Vector2(slot.RectTransform.anchoredPosition.x, y);
        }

        /// <summary>
        /// The slot becomes the player's slot, shown on the board.
        /// </summary>
        public void ActivatePlayerSlot(LeaderboardPlayerSlot slot)
        {
            PlayerSlot = slot;
            slot.gameObject.SetActive(true);
        }

        public void FocusOnSlotIndex(int index)
        {
        }

        /// <summary>
        /// The player's slot shows the rank the player has reached.
        /// </summary>
        public void RefreshPlayerRank()
        {
            InitPlayerSlot(PlayerSlot.RectTransform.anchoredPosition, RankLogic.GetPlayerRank());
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
            return Object.Instantiate(_slotPrefab, _slotParent);
        }

        /// <summary>
        /// One slot a place of the board; the one at playerSlotIndex is the player's.
        /// </summary>
        private void CreateSlots()
        {
            for (int i = 0; i < _leaderboardData.slotCount; i++)
                _slots.Add(Instantiate());
            ActivatePlayerSlot(_slots[_leaderboardData.playerSlotIndex]);
        }

        /// <summary>
        /// Lays the board out from the top: the player's slot at the player's place, the other slots
        /// at the other places, each showing the simulated player at the place's rank.
        /// </summary>
        public void UpdateSlots()
        {
            int place = LeaderboardConst.firstRank;
            foreach (LeaderboardPlayerSlot slot in _slots)
            {
                if (slot == PlayerSlot)
                    continue;
                if (place == RankLogic.PlayerRank)
                    place++;
                InitNonPlayerSlot(slot, GetSlotAnchoredPositionAtPlace(place, slot), RankLogic.GetRankAtPlace(place));
                slot.transform.SetSiblingIndex(place - 1);
                place++;
            }
            InitPlayerSlot(GetSlotAnchoredPositionAtPlace(RankLogic.PlayerRank, PlayerSlot), RankLogic.GetPlayerRank());
            PlayerSlot.transform.SetSiblingIndex(RankLogic.PlayerRank - 1);
        }

        /// <summary>
        /// Where a place of the board stands, 1 being the top.
        /// </summary>
        private Vector2 GetSlotAnchoredPositionAtPlace(int place, LeaderboardPlayerSlot slot)
        {
            return GetSlotAnchoredPositionAtTime(1 - (place - 1) / (float) (_slots.Count - 1), slot);
        }

        private void InitNonPlayerSlot(LeaderboardPlayerSlot slot, Vector2 anchoredPosition, int rank)
        {
            slot.AnchoredPosition = anchoredPosition;
            slot.Initialize(CreateSlotInfo(rank, false));
        }

        private void InitPlayerSlot(Vector2 anchoredPosition, int rank)
        {
            PlayerSlot.AnchoredPosition = anchoredPosition;
            PlayerSlot.Initialize(CreateSlotInfo(rank, true));
        }

        /// <summary>
        /// The player's info for the player's slot, else the simulated player at that rank.
        /// </summary>
        private LeaderboardSlotInfo CreateSlotInfo(int rank, bool isPlayer)
        {
            LeaderboardPlayerInfo playerInfo = isPlayer ? _playerInfo : _leaderboardData.GetAllPlayers()[rank - 1].playerInfo;
            return new LeaderboardSlotInfo(playerInfo, rank) { isPlayer = isPlayer };
        }

        private void OnPlayerNameChanged(string newName)
        {
        }
    }
}
