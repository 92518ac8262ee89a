using System.Collections.Generic;
using TalroDor.Internal.Settings;

namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// The quests: how many the player holds at once, the game's list they are given from, and the
    /// global quests, each reached when the quests claimed reach its goal, for its coins.
    /// </summary>
    public class QuestsConfig : SOSingleton<QuestsConfig>
    {
        public int QuestsCount = 3;
        public List<QuestData> Quests = new List<QuestData>();
        public QuestData[] GlobalQuests = new QuestData[0];
        public int GlobalReward;

        /// <summary>
        /// Whether the quests panel closes once nothing is left to claim.
        /// </summary>
        public bool CloseQuestPanelAfterFinish = true;
    }
}
