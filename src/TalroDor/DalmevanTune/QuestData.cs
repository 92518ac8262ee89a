using UnityEngine;
using TalraTia.Tech;
using TalraTia.Tech.Items;

namespace TalroDor.DalmevanTune
{
    [CreateAssetMenu(fileName = "QuestData", menuName = "TalraTia/Quests/Data")]
    public class QuestData : ScriptableObject
    {
        public QuestType Type;
        public float ObjectiveParameter;
        public float SecondaryParameter;
        public Reward Reward;

        /// <summary>
        /// The coins that claiming the quest pays.
        /// </summary>
        public int Coins;
        public string QuickText;
        /// <summary>
        /// Raw template text; read it through _LongText, which replaces every "[]".
        /// </summary>
        [SerializeField] private string LongText;

        public string _LongText
        {
            get
            {
                if (Type == QuestType.LEVEL_REACH)
                {
                    // LEVEL_REACH shows one past the parameter: 4 becomes "5".
                    return LongText.Replace("[]", (ObjectiveParameter + 1).ToString());
                }

                // ObjectiveParameter is a float, so 2.5 prints "2.5" and 3 prints "3".
                return LongText.Replace("[]", ObjectiveParameter.ToString());
            }
        }

        /// <summary>
        /// The progress that completes the quest: its objective.
        /// </summary>
        public float Goal => ObjectiveParameter;

        /// <summary>
        /// The secondary parameter (the level of WIN_SPECIFIC_LEVEL, 0 for the next one), then the
        /// objective.
        /// </summary>
        public float[] Parameters => new[] { SecondaryParameter, ObjectiveParameter };

        public int GetReward() => Coins;

        /// <summary>
        /// No quest: what a claimed or skipped slot holds until it is given a new one.
        /// </summary>
        public static QuestData GetEmpty() => CreateInstance<QuestData>();

        /// <summary>
        /// A quest with an objective can be skipped; the empty one cannot.
        /// </summary>
        public bool CanBeSkipped() => Goal > 0;

        /// <summary>
        /// A RANDOM quest's progress: the value its event carries.
        /// </summary>
        public float GetWeight(float parameter) => parameter;
    }
}
