/*
 * Keeps the key count and the level of the last collected key in PlayerPrefs and decides when a
 * level should spawn a key. Collected keys are capped at KeysNeededToOpen. Once enough are held,
 * TryOpenChestRoom opens the chest room through RVWrapper, and the object survives scene loads.
 */
using TalroDor.Internal.Settings;
using System;
using UnityEngine;
using TalraTia.Tech.RVModules;

namespace TalraTia.Tech.ChestRoom
{
    public class ChestRoomKeysManager : SingletonMB<ChestRoomKeysManager>
    {
        /// <summary>
        /// These PlayerPrefs names hold the saved values across sessions; changing them loses
        /// stored progress.
        /// </summary>
        public const string LAST_COLLECTED_KEY_LEVEL = "Dalmevan_Last_Collected_Key_Level";
        public const string TOTAL_COLLECTED_KEY = "Dalmevan_Total_Collected_Key";
        [SerializeField] private CurrentLevel currentLevel;
        public int KeysNeededToOpen;
        public event Action OnKeyCollected;
        /// <summary>
        /// Raised when the count is set: keys spent in the chest room, or given there for a video.
        /// </summary>
        public event Action OnKeysChanged;
        /// <summary>
        /// Spacing between keys, in levels, reuses the number of keys needed to open.
        /// </summary>
        public int LevelsToWait => KeysNeededToOpen;
        private int _lastCollectedKeyLevel
        {
            get => PlayerPrefs.GetInt(LAST_COLLECTED_KEY_LEVEL, 0);
            set { PlayerPrefs.SetInt(LAST_COLLECTED_KEY_LEVEL, value); }
        }
        private int _keysCount
        {
            get => PlayerPrefs.GetInt(TOTAL_COLLECTED_KEY, 0);
            set { PlayerPrefs.SetInt(TOTAL_COLLECTED_KEY, value); }
        }

        /// <summary>
        /// Setting CurrentKeys raises OnKeysChanged. ComputeKeyCollected writes the private
        /// property and raises OnKeyCollected instead.
        /// </summary>
        public int CurrentKeys { get => _keysCount; set { _keysCount = value; OnKeysChanged?.Invoke(); } }

        /// <summary>
        /// The one key count serves every scene.
        /// </summary>
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        public bool ShouldSpawnKey(int currentLevel)
        {
            // With LevelsToWait 3 and the last key at level 5, a key spawns from level 8 on; with
            // nothing stored, the last level reads 0.
            return currentLevel - _lastCollectedKeyLevel >= LevelsToWait;
        }

        public bool HasEnoughKey()
        {
            return _keysCount >= KeysNeededToOpen;
        }

        public void ComputeKeyCollected(int currentLevel)
        {
            _lastCollectedKeyLevel = currentLevel;
            // Capped: with KeysNeededToOpen 3 and 3 keys held, collecting leaves the count at 3.
            int amountKeyCollected = _keysCount + 1;
            if (amountKeyCollected > KeysNeededToOpen)
            {
                amountKeyCollected = KeysNeededToOpen;
            }

            _keysCount = amountKeyCollected;
            OnKeyCollected?.Invoke();
        }

        /// <summary>
        /// Opens the chest room in the RV hub once enough keys are collected.
        /// </summary>
        public bool TryOpenChestRoom()
        {
            if (!HasEnoughKey())
                return false;
            RVWrapper.Instance.Show(nameof(ChestRoom));
            return true;
        }
        protected override void OnDestroySpecific()
        {

        }
    }
}
