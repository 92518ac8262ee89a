using System;
using DG.Tweening;
using I2.Loc;
using Lofelt.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TalroDor.Internal.UI;
using TriLibCore.Utils;
using UnityEngine.Serialization;
using UnityEngine.Video;
using Sirenix.Serialization;
using SaveLoad.Internal;
using ZCode.Internal;

namespace TalroDor.Internal
{
    [Serializable]
    public class ContinueScreen : MonoBehaviour
    {
        /// <summary>
        /// Receives false when the player skips.
        /// </summary>
        public UnityAction<bool> onContinueScreenSuccess;

        public CanvasGroup canvasGroup;

        public Image fillImageCountdown;

        public void DOAwake()
        {
        }

        void OnDestroy()
        {
        }

        public void ShowPopupContinue(UnityAction<bool> onRewardedVideoSuccess)
        {
            
        }

        public void OnClickedRevive()
        {
        }

        public void OnClickedSkip()
        {
            // Both branches reset time, report failure and show the lose screen; only outside the
            // "Space" scene is winSkipped set.
            if (SceneManager.GetActiveScene().name != "Space")
            {
                // The lose screen runs at normal speed, whatever time scale was active before.
                Time.timeScale = 1;
                onContinueScreenSuccess?.Invoke(false);
                Desactivate();
                UIManager.Instance.winSkipped = true;
                
                UIManager.Instance.ShowLoseScreen();
            }
            else
            {
                Time.timeScale = 1;
                onContinueScreenSuccess?.Invoke(false);
                Desactivate();

                UIManager.Instance.ShowLoseScreen();
            }
        }

        private void RewardedVideoCallback(bool sucess)
        {
            
        }
        
        void Desactivate()
        {
        }

        void OnDisable()
        {
        }
    }
}
