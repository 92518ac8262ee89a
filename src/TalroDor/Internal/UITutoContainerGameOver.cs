/*
 * Shows a game-over tip that fades in after a delay when a level is lost. It fades out on the next
 * screen touch, a start click, or a revive. Show activates the object and runs a coroutine, and
 * touches arrive through an EasyTouch subscription that EnableTouch adds and DisableTouch removes.
 * canBeDisabled stays false until the fade-in ends, so a touch during the delay or the fade does
 * not dismiss the tip. The object is deactivated when the fade-out finishes, or at once by
 * ForceHideTutoNoFade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using HedgehogTeam.EasyTouch;

namespace TalroDor.Internal
{
    public class UITutoContainerGameOver : UIElement
    {

        public static UITutoContainerGameOver instance;
        [SerializeField]
        private TextMeshProUGUI text;
        
        private int tutoIndex;
        private string _tutoText;
        public Image imageBack;
        private bool canBeDisabled;
        private bool touchEnabled;

        
        float scale = 100f;
        private void Awake()
        {
            instance = this;
        }
        public void SetText(string s)
        {
            text.text = s;
        }

        /// <summary>
        /// Fades the tip out, before a touch.
        /// </summary>
        public void ForceHideTuto()
        {
            Hide();
        }

        public void ForceHideTutoNoFade()
        {
            // Stopping coroutines first keeps a pending COShow from fading the tip back in after
            // it is gone. Killing the tweens keeps an earlier fade-out callback from firing later.
            StopAllCoroutines();
            DisableTouch();
            canvasGroup.DOKill();
            HideCallback();
        }

        public void OnClickedStart()
        {
            ForceHideTuto();
        }

        /// <summary>
        /// The game goes on (a revive): the tip goes.
        /// </summary>
        public void GameHasStarted(bool isStarted)
        {
            if (isStarted)
                ForceHideTuto();
        }
        private void EnableTouch()
        {
            // The guard keeps a second Show from subscribing the handler twice, which would run
            // Hide twice per touch.
            if (touchEnabled)
                return;
            touchEnabled = true;
            EasyTouch.On_TouchDown += On_TouchDown;
        }
        private void DisableTouch()
        {
            touchEnabled = false;
            EasyTouch.On_TouchDown -= On_TouchDown;
        }

        private void OnDisable()
        {
            DisableTouch();
        }

        /// <summary>
        /// Shows the tip after waitTime seconds.
        /// </summary>
        public void Show(float waitTime)
        {
            gameObject.SetActive(true);
            // Kills a running fade-out so its callback cannot deactivate the object while it is
            // being shown again.
            canvasGroup.DOKill();
            StartCoroutine(COShow(waitTime));
        }

        public override void Show()
        {
            Show(2f);
        }

        /// <summary>
        /// The tip fades in; once it is in, a touch hides it.
        /// </summary>
        private System.Collections.IEnumerator COShow(float waitTime = 2f)
        {
            // Reset on every show, so that only the end of this fade-in re-arms touch dismissal.
            canBeDisabled = false;
            canvasGroup.alpha = 0;
            yield return new WaitForSeconds(waitTime);
            canvasGroup.blocksRaycasts = true;
            canvasGroup.DOFade(1, 0.3f).OnComplete(() => canBeDisabled = true);
            EnableTouch();
        }

        private void On_TouchDown(Gesture leanFinger)
        {
            if (canBeDisabled)
                Hide();
        }

        public override void Hide()
        {
            DisableTouch();
            canvasGroup.blocksRaycasts = false;
            canvasGroup.DOFade(0, 0.3f).OnComplete(HideCallback);
        }

        void HideCallback()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// A lost level shows the tip on the game-over panel.
        /// </summary>
        public void OnLevelCompleted(int level, bool isSuccess, int score)
        {
            // A won level leaves the tip as it is.
            if (!isSuccess)
                Show();
        }
    }

}
