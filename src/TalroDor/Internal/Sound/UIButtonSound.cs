/*
 * Drives the sound toggle button: a click flips and stores the sound setting in SoundManager, then
 * updates the "no" image to match.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TalroDor.Internal.Sound;

namespace TalroDor.Internal.Sound{
public class UIButtonSound : MonoBehaviour
    {
        public GameObject imageNO;
        void Start()
        {
            UpdateImages();
        }
        /// <summary>
        /// The "no" image shows while the sounds are off.
        /// </summary>
        void UpdateImages()
        {
            imageNO.SetActive(!SoundManager.isActivate);
        }
        public void OnClicked()
        {
            SoundManager.OnClicked();
            UpdateImages();
            // Played after the toggle, so the click is heard only when sounds have just been
            // turned on.
            SoundManager.PlayFX(SoundFX.SOUND_CLICK);
        }
    }
}
