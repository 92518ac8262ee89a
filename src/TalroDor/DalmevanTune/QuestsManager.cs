/*
 * Owns the quest save and turns game events into quest progress. Awake publishes the static
 * Instance, so callers that use Instance depend on this Awake having run. Awake then loads the
 * save, and Save fills the slots and attaches their data. Event handlers such as OnGameEnded or
 * OnCollectCoin call TriggerEvent, which moves forward every slot whose quest type matches. Claim
 * pays coins, marks the slot with 99999 and advances the global quest. Each change ends in Save,
 * which refills freed slots, writes the save and refreshes QuestsView.
 */
using System;
using System.Linq;
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using Firebase.Analytics;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    public class QuestsManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so callers that run before it see null.
        /// </summary>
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
        /// <summary>
        /// Stores Time.time in milliseconds, recorded when the application pauses.
        /// </summary>
        private float _initialTime;
        private int _pauseDuration;
        /// <summary>
        /// Counts seconds since the last OnDrawStarted or OnGameStart; Update advances it.
        /// </summary>
        private float drawTimer;
        private int continuousWin;
        private bool emptyGame;

        private void Awake()
        {
            Instance = this;
            Config = QuestsConfig.instance;
            LoadQuests();
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// The quests kept, or none yet; Save then gives every empty slot a quest.
        /// </summary>
        private void LoadQuests()
        {
            _currentSave = Data.Load<QuestsSave>(QUEST_SAVE_OLD_TAG);
            _currentSave ??= new QuestsSave();
            // Runs FillSlots through Save, which attaches each slot's non-serialized Data. Code
            // that reads Data depends on this having run.
            Save();
        }

        /// <summary>
        /// Every slot holds a quest of the game's list: a new, claimed or skipped slot (DataIndex
        /// 99999) gets the next one that no slot holds, with no progress. Each slot's data, which
        /// the save does not keep, is attached.
        /// </summary>
        private void FillSlots()
        {
            while (_currentSave.QuestsState.Count < Config.QuestsCount)
                _currentSave.QuestsState.Add(new QuestState { DataIndex = 99999 });
            foreach (var q in _currentSave.QuestsState)
            {
                if (q.DataIndex == 99999)
                {
                    // Skips indexes that some slot already holds. For example, with 5 quests,
                    // slots holding 0 and 1, and NextQuestIndex 6: 6 % 5 = 1 is taken, so 7 % 5 =
                    // 2 is given and NextQuestIndex becomes 8.
                    while (_currentSave.QuestsState.Any(s => s.DataIndex == _currentSave.NextQuestIndex % Config.Quests.Count))
                        _currentSave.NextQuestIndex++;
                    q.DataIndex = _currentSave.NextQuestIndex++ % Config.Quests.Count;
                    q.Progress = 0;
                }
                q.Data = Config.Quests[q.DataIndex];
            }
        }

        /// <summary>
        /// Needs at least three slots. It returns the first slot that is completed or has no
        /// progress; otherwise it returns a placeholder with DataIndex -1 and empty data.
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
        /// Fills the empty slots and keeps the quests, then refreshes the view and re-runs panel
        /// validation; QuestsView.Instance may still be null during startup.
        /// </summary>
        public void Save()
        {
            FillSlots();
            Data.Save(QUEST_SAVE_OLD_TAG, _currentSave);
            QuestsView.Instance?.Refresh();
            QuestsView.Instance?.ValidateQuests();
        }

        /// <summary>
        /// Does anything only once progress reaches the current global goal, and only a
        /// COLLECT_COIN global quest pays. The payout is index + GlobalReward, so index 2 with
        /// GlobalReward 50 pays 52.
        /// </summary>
        public void ClaimGlobalQuest()
        {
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

                // Progress is set to the reached goal, not reset. For example, after a goal of 3,
                // a next goal of 6 needs three more quest claims.
                _currentSave.GlobalQuestProgress = Config.GlobalQuests[_currentSave.GlobalQuestIndex].Goal;
                _currentSave.GlobalQuestIndex++;

                // Past the last global quest, the logged level stays at the array length.
                int index = (_currentSave.GlobalQuestIndex < Config.GlobalQuests.Length)
                    ? _currentSave.GlobalQuestIndex
                    : Config.GlobalQuests.Length;

                FirebaseAnalytics.LogEvent(
                    "QuestsCompleted",
                    new Parameter("quest_level", index),
                    new Parameter("quest_type", 1),
                    new Parameter("quest_reward", Config.GlobalReward + index));
            }


            // Saves even when nothing was claimed.
            Save();
        }

        public void Claim(int index)
        {
            if (index < 0 || index >= _currentSave.QuestsState.Count)
                return;
            // Incremented before logging, so the first claim reports quest_level 1. Each quest
            // claimed fills the global quest.
            _currentSave.QuestsDoneNumber++;
            _currentSave.GlobalQuestProgress++;

            // The reward and price are read before Data is replaced with the empty quest.
            // Analytics gets the base GetReward value, while coins use QuestRealPrice.
            var questReward = _currentSave.QuestsState[index].Data.GetReward();
            var realPrice = QuestRealPrice(_currentSave.QuestsState[index].Data);
            // 99999 frees the slot, and the Save below gives it the next quest.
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
        /// The coins a quest pays: its reward, rounded to a whole number of coins.
        /// </summary>
        public int QuestRealPrice(QuestData quest)
        {
            float reward = quest.GetReward();
            return Mathf.RoundToInt(reward);
        }

        /// <summary>
        /// Rounds only the configured GlobalReward; ClaimGlobalQuest pays the global-quest index on
        /// top of it.
        /// </summary>
        public int GlobalQuestRealPrice()
        {
            float reward = Config.GlobalReward;
            return Mathf.RoundToInt(reward);
        }

        public void Skip(int index)
        {
            // When the slot is freed, FillSlots assigns a new quest and resets its progress to 0.
            if (_currentSave.QuestsState[index].Data.CanBeSkipped())
                _currentSave.QuestsState[index].DataIndex = 99999;
            _currentSave.QuestsGlobalRefreshDoneNumber++;
            Save();
        }

        public bool HasQuestToClaim()
        {
            // A null save makes the comparison false, so it returns false.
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
        /// Updates every slot of the given type, then saves once.
        /// </summary>
        public void TriggerEvent(QuestType type, float parameter)
        {
            for (int i = 0; i < _currentSave.QuestsState.Count; i++)
            {
                var q = _currentSave.QuestsState[i];
                // A WIN_SPECIFIC_LEVEL quest counts one win only when its first parameter equals
                // the level passed in and its second parameter is at least its goal.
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
                        // RANDOM replaces progress with the weight for the parameter instead of
                        // adding to it.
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

                    // The threshold is the goal, with a floor of 20. A goal of 25 needs 25, and a
                    // goal of 10 needs 20.
                    if (q.Data.Type == QuestType.SPEND_COIN && (int)newProgress >= Mathf.Max((int)q.Data.Goal, 20))
                        _currentSave.ItemBuyDuringQuest = 1;

                    // Clamps progress so it never exceeds the goal.
                    q.Progress = Mathf.Min(newProgress, q.Data.Goal);
                }
            }

            Save();
        }

        /// <summary>
        /// Adds one per call to slots of the type whose first parameter equals secondaryParameter.
        /// This path has no clamp to the goal.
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
            // Resets the timer that OnDrawEnded checks.
            TriggerEvent(QuestType.DUEL_TIME, 1);
        }

        public void OnDrawEnded()
        {
            if (drawTimer < 5f)
                TriggerEvent(QuestType.FINISH_IN_FIVE_S, 1);
        }

        public void OnDrawEndedDestroyWalls(float proportion)
        {
            TriggerEvent(QuestType.DESTROY_WALLS, proportion);
            // A zero amount leaves DUEL_TIME progress unchanged, though it still triggers a save.
            TriggerEvent(QuestType.DUEL_TIME, 0);
        }

        public void OnGameEnded(int level, bool win, int score)
        {
            // The level is passed as the parameter, and TriggerEvent matches it against the
            // quest's first parameter.
            if (win && emptyGame && score >= 0)
                TriggerEvent(QuestType.WIN_SPECIFIC_LEVEL, level);

            if (win)
                TriggerEvent(QuestType.WIN_NEW_LEVEL, 1);

            TriggerEvent(QuestType.COLLECT_LEVEL, 1);
            if (win)
                TriggerEvent(QuestType.WIN_ANY, 1);
            TriggerEvent(QuestType.RANDOM, 0);

            // The purchase flag set in TriggerEvent is used up only by a win, which then counts
            // one SPEND_COIN step.
            if (_currentSave.ItemBuyDuringQuest == 1 && win)
            {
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
        /// The time since the draw or the game started.
        /// </summary>
        private void Update()
        {
            drawTimer += Time.deltaTime;
        }

        public void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                _initialTime = Time.time * 1000f;
            }
            else
            {
                // Pause length in milliseconds, measured from the time stored when the pause
                // began.
                _pauseDuration = (int)(Time.time * 1000f - _initialTime);
            }
        }

        #endregion
    }
}
