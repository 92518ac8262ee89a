/*
 * A revive-or-skip popup with a countdown fill. ShowPopupContinue stores the caller's callback,
 * shows the group and makes it clickable, then drains the fill from 1 to 0 over countdownDuration.
 * Running out of time leads into OnClickedSkip. Revive stops the countdown and asks AASauce for a
 * rewarded video, whose result RewardedVideoCallback forwards. Skip restores timeScale, reports
 * false, hides the popup and calls IMenuManager.OnGameOver. Desactivate kills the fill tween, so a
 * hidden popup cannot later fire a skip.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TalroDor.Internal.UI;
using UnityEngine.Serialization;

namespace TalroDor.Internal
{
    [Serializable]
    public class ContinueScreen : MonoBehaviour
    {
        public UnityAction<bool> onContinueScreenSuccess;

        public CanvasGroup canvasGroup;

        public Image fillImageCountdown;

        /// <summary>
        /// Seconds the player has to choose before the popup counts as skipped.
        /// </summary>
        public float countdownDuration = 5f;

        public void DOAwake()
        {
            Desactivate();
        }

        void OnDestroy()
        {
            fillImageCountdown.DOKill();
        }

        /// <summary>
        /// Shows the popup; the countdown runs down to a skip unless the player revives first.
        /// </summary>
        public void ShowPopupContinue(UnityAction<bool> onRewardedVideoSuccess)
        {
            onContinueScreenSuccess = onRewardedVideoSuccess;
            canvasGroup.alpha = 1;
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
            fillImageCountdown.fillAmount = 1;
            // Letting the countdown reach zero counts the same as pressing skip.
            fillImageCountdown.DOFillAmount(0, countdownDuration).SetEase(Ease.Linear).OnComplete(OnClickedSkip);
        }

        /// <summary>
        /// A rewarded video revives the player.
        /// </summary>
        public void OnClickedRevive()
        {
            // The countdown is stopped before the video, so it cannot fire a skip while the video
            // plays.
            fillImageCountdown.DOKill();
            AASauce.ShowRewardedVideo(RewardedVideoCallback, "continue");
        }

        public void OnClickedSkip()
        {
            // Only scenes not named "Space" set winSkipped before the game-over call.
            if (SceneManager.GetActiveScene().name != "Space")
            {
                Time.timeScale = 1;
                onContinueScreenSuccess?.Invoke(false);
                Desactivate();
                IMenuManager.winSkipped = true;
                
                IMenuManager.OnGameOver();
            }
            else
            {
                Time.timeScale = 1;
                onContinueScreenSuccess?.Invoke(false);
                Desactivate();

                IMenuManager.OnGameOver();
            }
        }

        private void RewardedVideoCallback(bool sucess)
        {
            // The popup is hidden before the callback runs, so the callback sees it closed.
            Desactivate();
            onContinueScreenSuccess?.Invoke(sucess);
        }
        
        void Desactivate()
        {
            fillImageCountdown.DOKill();
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
        }

        void OnDisable()
        {
            fillImageCountdown.DOKill();
        }
    }
}
