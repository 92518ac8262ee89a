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

        public float Height => RectTransform.rect.height;

        public Vector2 AnchoredPosition
        {
            set => RectTransform.anchoredPosition = value;
        }

        public int Rank
        {
            // A plain wrapper over the field with no range check, so any int, including zero or
            // negative, is stored as given.
            get => _rank;
            set => _rank = value;
        }

        public RectTransform RectTransform => _rectTransform;

        private void Awake()
        {
            _rectTransform = (RectTransform) transform;
        }

        /// <summary>
        /// The slot shows this slot info from now on.
        /// </summary>
        public void Initialize(LeaderboardSlotInfo slotInfo)
        {    
            _slotInfo = slotInfo;
            Refresh(slotInfo);
        }

        /// <summary>
        /// Shows the slot info's rank, name, flag and medal, its score when it is to be shown, and the
        /// outline on the player's own slot.
        /// </summary>
        public void Refresh(LeaderboardSlotInfo slotInfo)
        {   
            _rank = slotInfo.rank;
            _rankTxt.text = slotInfo.rank.ToString();
            SetSlotName(slotInfo.playerInfo.playerName, slotInfo.isPlayer);
            SetFlag(slotInfo.playerInfo.playerFlag);
            SetMedal(slotInfo.medal);
            _score.text = slotInfo.score.ToString();
            _score.gameObject.SetActive(slotInfo.showScore);
            _outline.SetActive(slotInfo.isPlayer);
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

        /// <summary>
        /// The name, also in the name field of the player's slot when the slot has one.
        /// </summary>
        private void SetSlotName(string slotName, bool isPlayer)
        {
            _playerName.text = slotName;
            if (_playerNameInputField != null && isPlayer)
                _playerNameInputField.text = slotName;
        }

        /// <summary>
        /// Adds the points to the slot's score.
        /// </summary>
        public void UpdateScore(int score)
        {
            _slotInfo.score += score;
            _score.text = _slotInfo.score.ToString();
        }

        public void OnValidation()
        {
        }

        public void OnPlayerNameChanged(string newName)
        {
        }

        private void SetFlag(Sprite flag)
        {
            if (_flagIcon != null)
                _flagIcon.sprite = flag;
        }

        /// <summary>
        /// The medal shows only when the slot has one.
        /// </summary>
        private void SetMedal(Sprite medal)
        {
            _medal.sprite = medal;
            _medal.gameObject.SetActive(medal != null);
        }
    }
}
