using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using HedgehogTeam.EasyTouch;

namespace TalroDor.Internal
{
    /// <summary>
    /// Tutorial hint shown before play; deriving from UIElement means a CanvasGroup is required on
    /// the same object.
    /// </summary>
    public class UITutoContainer : UIElement
    {

        /// <summary>
        /// Static, so all callers share one reference however many containers the scene holds.
        /// </summary>
        public static UITutoContainer instance;
        [SerializeField]
        private TextMeshProUGUI text;
        [SerializeField]
        private GlobalListString tutoTexts;
        [SerializeField]
        private GlobalBool useButtonToStart;
        private int tutoIndex;
        private string _tutoText;
        public Image imageBack;
        private bool canBeDisabled;
        private bool touchEnabled;

        /// <summary>
        /// The tutorial line shown now, from the list of texts.
        /// </summary>
        private string GetTutoText()
        {
            return tutoTexts.value[tutoIndex];
        }
        float scale = 100f;
        private void Awake()
        {
            instance = this;
        }

        public void SetText()
        {
            _tutoText = GetTutoText();
            SetText(_tutoText);
        }
        public void SetText(string s)
        {
            // Writes s straight to the text component with no null check, so text must be
            // assigned.
            text.text = s;
        }

        /// <summary>
        /// Fades the tutorial out, whatever touches it waits for.
        /// </summary>
        public void ForceHideTuto()
        {
            Hide();
        }

        public void ForceHideTutoNoFade()
        {
            StopAllCoroutines();
            DisableTouch();
            canvasGroup.DOKill();
            HideCallback();
        }

        public void OnClickedStart()
        {
            GameHasStarted(true);
        }

        /// <summary>
        /// Touches step through the texts only once the game has started, when the player plays
        /// what they say.
        /// </summary>
        public void GameHasStarted(bool isStarted)
        {
            canBeDisabled = isStarted;
        }
        private void EnableTouch()
        {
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
        /// Shows the first text after waitTime seconds.
        /// </summary>
        public void Show(float waitTime)
        {
            gameObject.SetActive(true);
            canvasGroup.DOKill();
            StartCoroutine(COShow(waitTime));
        }

        public override void Show()
        {
            Show(2f);
        }

        private System.Collections.IEnumerator COShow(float waitTime = 2f)
        {
            canvasGroup.alpha = 0;
            yield return new WaitForSeconds(waitTime);
            tutoIndex = 0;
            SetText();
            canvasGroup.blocksRaycasts = true;
            canvasGroup.DOFade(1, 0.3f);
            EnableTouch();
        }

        /// <summary>
        /// A touch in play shows the next text; after the last one the tutorial hides.
        /// </summary>
        private void On_TouchDown(Gesture leanFinger)
        {
            if (!canBeDisabled)
                return;
            tutoIndex++;
            if (tutoIndex < tutoTexts.value.Count)
                SetText();
            else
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
        /// The level is over: the tutorial goes at once.
        /// </summary>
        public void OnLevelCompleted(int level, bool isSuccess, int score)
        {
            ForceHideTutoNoFade();
        }
    }

}
