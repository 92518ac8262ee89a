/*
 * Shows the quests button only while the QUESTS flag is on and gameHasStarted is true; ShowButton
 * also requires a loaded quest save. Awake registers callbacks on gameHasStarted, and OnEnable
 * re-checks the same conditions. Each frame the notification badge follows
 * QuestsManager.HasQuestToClaim. DisplayQuests refreshes and opens the shared QuestsView, and each
 * enable switches the canvas and its raycaster back on after 0.7 seconds.
 */
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.DalmevanTune
{
    public class QuestsButton : MonoBehaviour
    {
        public Button button;
        [SerializeField] private GlobalBool gameHasStarted;
        public GameObject Notification;

        [SerializeField] private Canvas canvas;
        [SerializeField] private GraphicRaycaster graphicRaycaster;

        public void DOEnableCanvas()
        {
            canvas.enabled = true;
            graphicRaycaster.enabled = true;
        }
        private void Awake()
        {
            // The flag check runs on every change, while ShowButton and HideButton are registered
            // with the values true and false.
            gameHasStarted.AddNotifyChanged(OnABTesstInitialized);
            gameHasStarted.AddNotifyChanged(ShowButton, true);
            gameHasStarted.AddNotifyChanged(HideButton, false);

            // Hides first, then lets the flag and game-start check decide whether to show the
            // button again.
            HideButton();
            OnABTesstInitialized();
        }

        private void OnEnable()
        {
            if (gameHasStarted)
            {
                ShowButton();
            }
            else
            {
                HideButton();
            }
            OnABTesstInitialized();
            
            // The canvas and raycaster are re-enabled after a 0.7 second delay, not at once.
            Invoke(nameof(DOEnableCanvas), .7f);
        }

        public void DisplayQuests()
        {
            OnABTesstInitialized();
            QuestsView.Instance.Refresh();
            QuestsView.Instance.Open();
        }

        public void ShowButton()
        {
            // Shows only when a save is loaded and the QUESTS flag is on;
            // otherwise this leaves the active state as it is rather than hiding.
            if (
                QuestsManager.Instance.CurrentSave != null &&
                ABTestHandlerSO.instance.QUESTS
            )
            {
                gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The notification shows while a quest can be claimed.
        /// </summary>
        private void Update()
        {
            Notification.SetActive(QuestsManager.Instance.HasQuestToClaim());
        }

        public void HideButton()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The button can show only when the QUESTS flag is on and gameHasStarted is true; every
        /// other combination hides it.
        /// </summary>
        public void OnABTesstInitialized()
        {
            if (ABTestHandlerSO.instance.QUESTS)
            {
                if (gameHasStarted)
                {
                    ShowButton();
                }
                else
                {
                    HideButton();
                }
            }
            else
            {
                HideButton();
            }
        }
    }
}
