using System;
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using Firebase.Analytics;
using UnityEngine;
using TalraTia.Ads.Deals;
using TalraTia.Common.Runtime.Utils;

namespace TalroDor.DalmevanTune
{
    public class QuestsManager : MonoBehaviour
    {
        public static QuestsManager Instance;

        // Temp Storage tag for current V1 Quest Save, defined during migration process, may get deprecated anytime
        public const string QUEST_SAVE_OLD_TAG = "Vooodoo:Quest_save";
        public const string QUEST_SAVE_NEW_TAG = "DalmevanQuestSave";

        public AAGameEvent makeTurnEvent;
        public AAGameEvent onDrawStarted;
        public QuestsConfig Config;
        [SerializeField] private GlobalPlayerPrefsInt OfflineEarningsLevel;
        [SerializeField] public AAGameEventFloat onDrawEndedDestroyWalls;
        private QuestsSave _currentSave;
        public QuestsSave CurrentSave => _currentSave;
        private int _drawCount;
        private float _initialTime;
        private int _twicePositionTime;
        private float drawTimer;
        private int continuousWin;
        private bool emptyGame;

        private void Awake()
        {
            Instance = this;
            Config = QuestsConfig.GetInstance();
            LoadQuests();
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// Every path ends with Save() except the early return; there _currentSave keeps its
        /// current value, null on a fresh instance.
        /// </summary>
        private void LoadQuests()
        {
            AADebug.Log($"Version of local save data : {D0.V0?.GetVersion()}");
            AADebug.Log($"Version of prefab save data : {new QuestsSave().ToString()}");

            // With no V0 data, the save comes from the old storage tag.
            if (D0.V0 == null)
            {
                AADebug.Log("Local save data was null, refreshing local");
                _currentSave = Data.Load<QuestsSave>(QUEST_SAVE_OLD_TAG);
                CanvasWatcher.CheckCurrentCanvasType();
                Save();
                return;
            }

            AADebug.Log($"Loading quest save");
            // A migrated save has its pending QuestsClaimReward credited as coins and then zeroed,
            // so a later load never pays it twice.
            if (QuestsSave.IsOlderThanCurrentVersion(D0.V0))
            {
                // Saves written before this cutoff return without assigning _currentSave, so
                // CurrentSave stays null and the quest button never shows.
                if (D0.V0.LastSaveTime < new DateTime(2022, 3, 10).Ticks)
                {
                    AADebug.Log($"The save is older than: {D0.V0.LastSaveTime}, resetting the save data.");
                    return;
                }

                _currentSave = D0.V0;
                _currentSave.AddCoins(_currentSave.QuestsClaimReward);
                AADebug.Log($"Coins: {_currentSave.TalroDorCoins}, added: {_currentSave.QuestsClaimReward}");
                _currentSave.QuestsClaimReward = 0;
                _currentSave.WatchedRVToday.Current = _currentSave.QuestInfo.TotalRVToday;
                Save();
            }

            // This runs after the branch above and replaces any save it assigned. If V0 is current
            // and Version is not "1.3.0", nothing here assigns _currentSave.
            if (D0.Version == "1.3.0")
            {
                _currentSave = D0.V1_3_0;
                _currentSave.AddCoins(_currentSave.QuestsClaimReward);
                AADebug.Log($"(1.3.0) Coins: {_currentSave.TalroDorCoins}, added {_currentSave.QuestsClaimReward}");
                _currentSave.QuestsClaimReward = 0;
                Save();
            }
        }

        /// <summary>
        /// Returns the first slot that is either completed or has no progress yet. With fewer than
        /// 3 slots, or no match, it returns a state with DataIndex -1 and empty data.
        /// </summary>
        public QuestState GetNextQuest()
        {
            if (_currentSave?.QuestsState.Count >= 3)
            {
                for (int i = 0; i < _currentSave.QuestsState.Count; i++)
                {
                    if (_currentSave.QuestsState[i].IsCompleted || _currentSave.QuestsState[i].Progress <= 0f)
                        return _currentSave.QuestsState[i];
                }

                return new() { DataIndex = -1, Data = QuestData.GetEmpty() };
            }

            return new() { DataIndex = -1, Data = QuestData.GetEmpty() };
        }

        /// <summary>
        /// Only refreshes the view and re-runs panel validation; QuestsView.Instance may still be
        /// null during startup.
        /// </summary>
        public void Save()
        {
            CanvasWatcher.CheckCurrentCanvasType();
            QuestsView.Instance?.Refresh();
            QuestsView.Instance?.ValidateQuests();
        }

        public void ClaimGlobalQuest()
        {
            // Claiming does nothing unless progress has reached the current global goal; Save()
            // runs in both cases.
            if (_currentSave.GlobalQuestProgress >= Config.GlobalQuests[_currentSave.GlobalQuestIndex].Goal)
            {
                switch (Config.GlobalQuests[_currentSave.GlobalQuestIndex].Type)
                {
                    case QuestType.COLLECT_COIN:
                    {
                        _currentSave.AddCoins(_currentSave.GlobalQuestIndex + Config.GlobalReward);
                        QuestsView.Instance.ShowReward(_currentSave.GlobalQuestIndex + Config.GlobalReward);
                        break;
                    }
                }

                // Progress is pinned to the claimed goal before the index advances to the next
                // global quest.
                _currentSave.GlobalQuestProgress = Config.GlobalQuests[_currentSave.GlobalQuestIndex].Goal;
                _currentSave.GlobalQuestIndex++;

                // The reported level is capped at the array length, e.g. 5 global quests: claiming
                // index 4 reports 5.
                int index = (_currentSave.GlobalQuestIndex < Config.GlobalQuests.Length)
                    ? _currentSave.GlobalQuestIndex
                    : Config.GlobalQuests.Length;

                FirebaseAnalytics.LogEvent(
                    "QuestsCompleted",
                    new Parameter("quest_level", index),
                    new Parameter("quest_type", 1),
                    new Parameter("quest_reward", Config.GlobalReward + index));
            }


            Save();
        }

        /// <summary>
        /// Out-of-range indices, including the -1 of an unrefreshed UI element, are ignored.
        /// </summary>
        public void Claim(int index)
        {
            if (index < 0 || index >= _currentSave.QuestsState.Count)
                return;
            // Incremented before logging, so the first claim reports quest_level 1.
            _currentSave.QuestsDoneNumber++;

            // The reward and price are read before Data is replaced with the empty quest.
            // Analytics gets the base GetReward value, while coins use the multiplied price.
            var questReward = _currentSave.QuestsState[index].Data.GetReward();
            var realPrice = QuestRealPrice(_currentSave.QuestsState[index].Data);
            _currentSave.QuestsState[index].DataIndex = 99999;
            _currentSave.QuestsState[index].Data = QuestData.GetEmpty();
            _currentSave.AddCoins(realPrice);
            QuestsView.Instance.ShowReward(realPrice);

            FirebaseAnalytics.LogEvent(
                "QuestsCompleted",
                new Parameter("quest_level", _currentSave.QuestsDoneNumber),
                new Parameter("quest_type", 2),
                new Parameter("quest_reward", questReward));
            Save();
        }

        /// <summary>
        /// Offline level 0 forces a multiplier of 1, whatever OfflineEarningsLevel holds. E.g.
        /// reward 50, multiplier 1.5, treasure hunt 2 gives 150. Mathf.RoundToInt rounds halves to
        /// even, so 2.5 becomes 2.
        /// </summary>
        public int QuestRealPrice(QuestData quest)
        {
            var treasureHuntMultiplier = TalroDorSettings.instance.TreasureHunt.RewardMultiplier;
            float reward = quest.GetReward();
            int offlineLevel = PlayerPrefs.GetInt(Offline.V2Selector.OfflineLevelPref);
            float multiplier;
            if (offlineLevel == 0)
                multiplier = 1f;
            else
                multiplier = OfflineEarningsLevel.value;

            return Mathf.RoundToInt((reward * multiplier) * treasureHuntMultiplier);
        }

        public int GlobalQuestRealPrice()
        {
            var treasureHuntMultiplier = TalroDorSettings.instance.TreasureHunt.RewardMultiplier;
            float reward = Config.GlobalReward;
            int offlineLevel = PlayerPrefs.GetInt(Offline.V2Selector.OfflineLevelPref);
            float multiplier;

            if (offlineLevel == 0)
                multiplier = 1f;
            else
                multiplier = OfflineEarningsLevel.value;

            return Mathf.RoundToInt((reward * multiplier) * treasureHuntMultiplier);
        }

        public void Skip(int index)
        {
            // The refresh counter increments even when the quest cannot be skipped.
            if (_currentSave.QuestsState[index].Data.CanBeSkipped())
                _currentSave.QuestsState[index].DataIndex = 99999;
            _currentSave.QuestsGlobalRefreshDoneNumber++;
            Save();
        }

        /// <summary>
        /// A null save makes the lifted comparison false, so this returns false.
        /// </summary>
        public bool HasQuestToClaim()
        {
            if (_currentSave?.QuestsState.Count >= 3)
            {
                for (int i = 0; i < _currentSave.QuestsState.Count; i++)
                {
                    if (_currentSave.QuestsState[i].IsCompleted)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// CurrentSave must be non-null; the loop below dereferences it directly.
        /// </summary>
        public void TriggerEvent(QuestType type, float parameter)
        {
            if ((type == QuestType.LEVEL_REACH || type == QuestType.WIN_NO_LOSE_COIN || type == QuestType.WIN_NO_LOSE_HEALTH || type == QuestType.WIN_SINGLE_ENIMY) &&
                PlayerPrefs.GetInt(GameplayOverrides.MODE_TOGGLE, 0) == 1)
            {
                return;
            }

            // IsNewPlayer defaults to 1, so these types do not advance until that key holds
            // another value.
            if ((type == QuestType.KILL_ENEMY || type == QuestType.COLLECT_COIN || type == QuestType.WIN_NO_LOSE_COIN || type == QuestType.WIN_NO_LOSE_HEALTH || type == QuestType.WIN_SINGLE_ENIMY) &&
                PlayerPrefs.GetInt(VersionController.IsNewPlayer, 1) == 1)
            {
                return;
            }

            for (int i = 0; i < _currentSave.QuestsState.Count; i++)
            {
                var q = _currentSave.QuestsState[i];
                // WIN_SPECIFIC_LEVEL counts one per matching event; Parameters[0] is compared with
                // the level passed in as a float.
                if ((q.Data.Type == type) && (q.Data.Type == QuestType.WIN_SPECIFIC_LEVEL) && (q.Data.Parameters[1] >= q.Data.Goal) && (q.Data.Parameters[0] == parameter))
                {
                    q.Progress += 1f;
                }
                else if ((q.Data.Type == type) && (q.Data.Type != QuestType.WIN_SPECIFIC_LEVEL))
                {
                    var newProgress = q.Progress + parameter;
                    if (q.Data.Type == QuestType.SPEND_COIN)
                        newProgress = q.Progress + 1;

                    if (q.Data.Type == QuestType.RANDOM)
                    {
                        // RANDOM progress is replaced by the weight, not accumulated.
                        newProgress = q.Data.GetWeight(parameter);
                    }

                    if (q.Data.Type == QuestType.LEVEL_REACH)
                        _currentSave.LevelReachedDuringQuest = Mathf.Max((int)newProgress, _currentSave.LevelReachedDuringQuest);
                    if (q.Data.Type == QuestType.WIN_NO_LOSE_COIN)
                        _currentSave.WinWithoutCoinLossDuringQuest += (int)newProgress;
                    if (q.Data.Type == QuestType.WIN_NO_LOSE_HEALTH)
                        _currentSave.WinWithoutHealthLossDuringQuest += (int)newProgress;
                    if (q.Data.Type == QuestType.WIN_SINGLE_ENIMY)
                        _currentSave.Winning1v1DuringQuest += (int)newProgress;

                    // The purchase flag needs progress of at least 20, or the goal if that is
                    // higher.
                    if (q.Data.Type == QuestType.SPEND_COIN && (int)newProgress >= Mathf.Max((int)q.Data.Goal, 20))
                        _currentSave.ItemBuyDuringQuest = 1;

                    // Progress is clamped to the goal, e.g. progress 4 plus 3 with goal 5 stores
                    // 5.
                    q.Progress = Mathf.Min(newProgress, q.Data.Goal);
                }
            }

            Save();
        }

        /// <summary>
        /// Only secondaryParameter is matched, against Parameters[0]. Progress here is not clamped,
        /// so it can pass Goal.
        /// </summary>
        public void TriggerEventWithSecondaryParameter(QuestType type, float parameter, float secondaryParameter)
        {
            for (int i = 0; i < _currentSave.QuestsState.Count; i++)
            {
                var q = _currentSave.QuestsState[i];
                if ((q.Data.Type == type) && (q.Data.Parameters[0] == secondaryParameter))
                    q.Progress += 1f;
            }

            Save();
        }

        #region TriggeredEvents

        public void OnDrawStarted()
        {
            drawTimer = 0;
            TriggerEvent(QuestType.DUEL_TIME, 1);
        }

        public void OnDrawEnded()
        {
            if (drawTimer < 5f)
                TriggerEvent(QuestType.FINISH_IN_FIVE_S, 1);

            _currentSave.OfflineCollectedDuringQuest +=
                (long)Offline.V2Selector.SelectedDataPerDraw(Offline.V2Selector.OfflineLevel);
        }

        public void OnDrawEndedDestroyWalls(float proportion)
        {
            TriggerEvent(QuestType.DESTROY_WALLS, proportion);
            // A parameter of 0 leaves DUEL_TIME progress unchanged.
            TriggerEvent(QuestType.DUEL_TIME, 0);
        }

        public void OnGameEnded(int level, bool win, int score)
        {
            if (win && emptyGame && score >= 0)
                TriggerEvent(QuestType.WIN_SPECIFIC_LEVEL, level);

            if (win)
                TriggerEvent(QuestType.WIN_NEW_LEVEL, level);

            TriggerEvent(QuestType.COLLECT_LEVEL, level);
            if (win)
                TriggerEvent(QuestType.WIN_ANY, 1);
            TriggerEvent(QuestType.RANDOM, 0);

            if (_currentSave.ItemBuyDuringQuest == 1 && win)
            {
                // The flag is cleared before the trigger, so a SPEND_COIN event that reaches the
                // threshold inside TriggerEvent can set it again for the next win.
                _currentSave.ItemBuyDuringQuest = 0;
                TriggerEvent(QuestType.SPEND_COIN, 1);
            }
        }

        public void OnCollectCoin()
        {
            TriggerEvent(QuestType.COLLECT_COIN, 1);
        }

        public void OnEnemyKilled()
        {
            TriggerEvent(QuestType.KILL_ENEMY, 1);
        }

        public void OnGameStart()
        {
            drawTimer = 0;
            TriggerEvent(QuestType.RANDOM, 0);
        }

        public void OnPlayerTurn()
        {
        }

        /// <summary>
        /// Unity calls this on pause and resume; the resume branch stores the elapsed milliseconds.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                _initialTime = Time.time * 1000f;
            }
            else
            {
                var currentSaveTime = (int)(Time.time * 1000f - _initialTime);
                _twicePositionTime = currentSaveTime;
            }
        }

        #endregion
    }
}
