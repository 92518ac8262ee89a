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

        private string GetTutoText()
        {
            return "";
        }
        float scale = 100f;
        private void Awake()
        {
        }

        public void SetText()
        {
        }
        public void SetText(string s)
        {
            // Writes s straight to the text component with no null check, so text must be
            // assigned.
            text.text = s;
        }

        public void ForceHideTuto()
        {

        }

        public void ForceHideTutoNoFade()
        {

        }

        public void OnClickedStart()
        {

        }
        public void GameHasStarted(bool isStarted)
        {

        }
        private void EnableTouch()
        {

        }
        private void DisableTouch()
        {

        }

        private void OnDisable()
        {

        }

        public void Show(float waitTime)
        {

        }

        public override void Show()
        {

        }

        private System.Collections.IEnumerator COShow(float waitTime = 2f)
        {
            return null;

        }

        private void On_TouchDown(Gesture leanFinger)
        {

        }

        public override void Hide()
        {

        }

        void HideCallback()
        {

        }

        public void OnLevelCompleted(int level, bool isSuccess, int score)
        {

        }
    }

}
