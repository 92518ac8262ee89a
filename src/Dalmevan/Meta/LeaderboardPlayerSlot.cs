using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace Dalmevan.Meta
{
    /// <summary>
    /// Derives from the EnhancedScroller cell view so the scroller can use it as a cell.
    /// </summary>
    public class LeaderboardPlayerSlot : EnhancedScrollerCellView
    {
        private Action<string> _nameChanged;
        [SerializeField] private TMP_Text _rankTxt;
        [SerializeField] private TMP_Text _playerName;
        [SerializeField] private TMP_Text _score;
        [SerializeField] private Image _background;
        [SerializeField] private Image _rankBackground;
        [SerializeField] private GameObject _outline;
        [SerializeField] private Image _medal;
        /// <summary>
        /// All entries are GameObjects, so any number of effect objects can be listed, including
        /// none.
        /// </summary>
        [SerializeField] private List<GameObject> _fxValidation;
        [SerializeField, Header("Optional")]
        [Tooltip("Remove if you don't want the player's name to be editable, remember to deactivate the GameObject too.")]
        private TMP_InputField _playerNameInputField;
        [SerializeField, Tooltip("Remove if you don't want the player's flag to be visible, remember to deactivate the GameObject too.")]
        private Image _flagIcon;
        private int _rank;
        private RectTransform _rectTransform;
        private LeaderboardSlotInfo _slotInfo;
        
        /// <summary>
        /// Explicit accessors keep the delegate private, so only this class can raise it. Adding
        /// the same handler twice makes it run twice. Removing a handler that was never added does
        /// nothing.
        /// </summary>
        public event Action<string> nameChanged
        {
            add
            {
                _nameChanged += value;
            }
            remove { _nameChanged -= value; }
        }

        public float Height => 0;

        public Vector2 AnchoredPosition
        {
            set {}
        }

        public int Rank
        {
            // A plain wrapper over the field with no range check, so any int, including zero or
            // negative, is stored as given.
            get => _rank;
            set => _rank = value;
        }

        public RectTransform RectTransform => _rectTransform;

        public void Initialize(LeaderboardSlotInfo slotInfo)
        {    
        }


        public void Refresh(LeaderboardSlotInfo slotInfo)
        {   
        }

        /// <summary>
        /// Redraws the slot from the slot info it was initialized with.
        /// </summary>
        public void Refresh()
        {
            Refresh(_slotInfo);
        }

        /// <summary>
        /// Redraws the slot, then adds the animation data's score increase to its score.
        /// </summary>
        public void RefreshWithAnimation(LeaderboardAnimationData animationData)
        {
            Refresh();
            UpdateScore(animationData.PlayerData.ScoreIncrease);
        }

        /// <summary>
        /// The scroller's refresh of its active views redraws the slot.
        /// </summary>
        public override void RefreshCellView()
        {
            Refresh();
        }

        public void Refresh(int rank, LeaderboardBackgroundColors backgroundColors, Sprite medal)
        {
        }

        public void MoveSlot(float margin, int direction)
        {
        }

        private void SetSlotName(string slotName, bool isPlayer)
        {
        }

        public void UpdateScore(int score)
        {
        }

        public void OnValidation()
        {
        }

        public void OnPlayerNameChanged(string newName)
        {
        }

        private void SetFlag(Sprite flag)
        {
        }

        private void SetMedal(Sprite medal)
        {
        }
    }
}
