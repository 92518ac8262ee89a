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
    /// Same members as UITutoContainer minus the text list, the start-button flag and the
    /// parameterless SetText.
    /// </summary>
    public class UITutoContainerGameOver : UIElement
    {

        /// <summary>
        /// Separate from UITutoContainer.instance, so each container type keeps its own shared
        /// reference.
        /// </summary>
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
        }
        public void SetText(string s)
        {
            // No null check here, so text must be assigned in the inspector.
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
