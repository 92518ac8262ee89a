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
        public string QuickText;
        /// <summary>
        /// Raw template text; read it through _LongText, which replaces every "[]".
        /// </summary>
        [SerializeField] private string LongText;

        public string _LongText
        {
            get
            {
                if (Type == QuestType.LevelReached)
                {
                    // LevelReached shows one past the parameter: 4 becomes "5".
                    return LongText.Replace("[]", (ObjectiveParameter + 1).ToString());
                }

                // ObjectiveParameter is a float, so 2.5 prints "2.5" and 3 prints "3".
                return LongText.Replace("[]", ObjectiveParameter.ToString());
            }
        }
    }
}
