/*
 * Drives the game-over skip button. DoSkip shows a rewarded video, and only a successful video
 * raises the skip-level event. OnEnable makes the button visible and interactable and reports a
 * WIN_SINGLE_ENIMY event with 0.
 */
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.DalmevanTune
{
    public class SkipLevelRVButton : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public AAGameEvent onClickedSkipLevelWithRVGameOverUI;

        public void DoSkip()
        {
            AASauce.ShowRewardedVideo(OnRVDone, "SkipLevel");
        }

        private void OnRVDone(bool success)
        {
            if (success)
                onClickedSkipLevelWithRVGameOverUI.Raise();
        }

        public void OnEnable()
        {
            Show();
            // An amount of 0 adds nothing to progress. Even so, TriggerEvent adds each matching
            // quest's current progress, truncated, to Winning1v1DuringQuest, then saves.
            QuestsManager.Instance.TriggerEvent(QuestType.WIN_SINGLE_ENIMY, 0);
        }

        public void Show()
        {
            canvasGroup.interactable = true;
            canvasGroup.alpha = 1;
        }

        public void Hide()
        {
            canvasGroup.interactable = false;
            canvasGroup.alpha = 0;
        }
    }
}
