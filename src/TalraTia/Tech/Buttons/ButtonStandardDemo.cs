/*
 * Logs a message on each click of the referenced standard button, listening only while this
 * component is enabled.
 */
using UnityEngine;

namespace TalraTia.Tech.Buttons
{
    public class ButtonStandardDemo : MonoBehaviour
    {
        public ButtonStandard buttonStandard;

        void OnEnable()
        {
            buttonStandard.button.onClick.AddListener(OnButtonClick);
        }

        void OnDisable()
        {
            // Removing on disable stops a disabled demo from logging.
            buttonStandard.button.onClick.RemoveListener(OnButtonClick);
        }

        private void OnButtonClick()
        {
            Debug.Log("Button clicked!");
        }
    }
}
