/*
 * Draws one row of the quest panel and sends that row's buttons back to QuestsManager. Refresh
 * chooses between the claim dock and the default dock by comparing progress with the goal. It
 * formats a localized description with the goal, shows the reward from
 * QuestsManager.QuestRealPrice and scales the progress bar. It also stores the slot index, so a
 * later claim or a rewarded-video skip acts on the same slot in the manager's save.
 */
using TalroDor.Internal;
using TalroDor.Internal.Sound;
using TMPro;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    public class QuestUIElement : MonoBehaviour
    {
        public TextMeshProUGUI Desc;
        public TextMeshProUGUI RewardQuantity;
        public RectTransform ProgressFiller;
        public RectTransform ProgressParent;
        public GameObject DefaultDock;
        public GameObject ClaimDock;

        /// <summary>
        /// Stays -1 until the first Refresh. QuestsManager.Claim returns early for a negative
        /// index, so a claim made before any refresh changes nothing.
        /// </summary>
        private int _index = -1;

        public void Refresh(int index, QuestState state)
        {
            _index = index;

            if (state.Progress >= state.Data.Goal)
            {
                DefaultDock.SetActive(false);
                ClaimDock.SetActive(true);
            }
            else
            {
                DefaultDock.SetActive(true);
                ClaimDock.SetActive(false);
            }

            string descriptionFormat;
            switch (state.Data.Type)
            {
                case QuestType.KILL_ENEMY:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_0");
                    break;
                case QuestType.COLLECT_COIN:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_1");
                    break;
                case QuestType.COLLECT_LEVEL:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_2");
                    break;
                case QuestType.DESTROY_WALLS:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_3");
                    break;
                case QuestType.WIN_NEW_LEVEL:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_4");
                    break;
                case QuestType.WIN_SPECIFIC_LEVEL:
                    // Chooses between two texts depending on whether the quest's first parameter
                    // is zero.
                    descriptionFormat = state.Data.Parameters[0] == 0
                        ? I2.Loc.LocalizationManager.GetTranslation("Quests/desc_5_1")
                        : I2.Loc.LocalizationManager.GetTranslation("Quests/desc_5_2");
                    break;
                case QuestType.LEVEL_REACH:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_6_1");
                    break;
                case QuestType.FINISH_IN_FIVE_S:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_7");
                    break;
                case QuestType.DUEL_TIME:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_8");
                    break;
                case QuestType.WIN_ANY:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_9");
                    break;
                case QuestType.SPEND_COIN:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_10");
                    break;
                case QuestType.RANDOM:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_6_2");
                    break;
                case QuestType.WIN_NO_LOSE_COIN:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_12");
                    break;
                case QuestType.WIN_NO_LOSE_HEALTH:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_13");
                    break;
                case QuestType.WIN_SINGLE_ENIMY:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_14");
                    break;
                // Any quest type without its own case reuses the kill-enemy text.
                default:
                    descriptionFormat = I2.Loc.LocalizationManager.GetTranslation("Quests/desc_0");
                    break;
            }

            // The goal is passed as argument {0} to whichever translated format was chosen.
            Desc.text = string.Format(descriptionFormat, state.Data.Goal);

            RewardQuantity.text = QuestsManager.Instance.QuestRealPrice(state.Data).ToString();
            // Progress is clamped to the goal, so the bar never grows past full width. With
            // progress 2 and goal 5 the x scale is 0.4. With progress 7 and goal 5 it is 1.
            ProgressFiller.localScale = new Vector3(Mathf.Min(state.Progress, state.Data.Goal) / state.Data.Goal, 1f, 1f);
        }

        public void OnClaimClicked()
        {
            QuestsManager.Instance.Claim(_index);

            SoundManager.PlayFX("SFX_Coin");
        }

        public void OnSkipClicked()
        {
            // The video runs asynchronously, and its result arrives later in OnRVDone.
            AASauce.ShowRewardedVideo(OnRVDone, "quest_skip");
        }

        private void OnRVDone(bool success)
        {
            if (success)
            {
                // Skip replaces the quest only if its data allows skipping. It still counts a
                // refresh and saves.
                QuestsManager.Instance.Skip(_index);
            }
        }
    }
}
