using System;
using System.Collections.Generic;
using TalroDor.Internal.Settings.UI;

namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// The player's quests as they are kept: the slots, the global quest reached and its
    /// progress, and the counters the quests keep.
    /// </summary>
    [Serializable]
    public class QuestsSave
    {
        public List<QuestState> QuestsState = new List<QuestState>();
        public float GlobalQuestProgress;
        public int GlobalQuestIndex;
        public int QuestsDoneNumber;
        public int QuestsGlobalRefreshDoneNumber;
        public int LevelReachedDuringQuest;
        public int WinWithoutCoinLossDuringQuest;
        public int WinWithoutHealthLossDuringQuest;
        public int Winning1v1DuringQuest;
        public int ItemBuyDuringQuest;

        /// <summary>
        /// The place in the game's quest list of the next quest to give.
        /// </summary>
        public int NextQuestIndex;

        /// <summary>
        /// Pays into the one coin balance.
        /// </summary>
        public void AddCoins(int amount)
        {
            RewardManagerSettings.instance.currency.ForceAdd(amount);
        }
    }
}
