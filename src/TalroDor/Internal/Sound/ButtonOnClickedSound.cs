using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal.Sound;


namespace TalroDor.Internal.Sound
{
    [RequireComponent(typeof(Button))]
    public class ButtonOnClickedSound : MonoBehaviour
    {
        void Awake()
        {
            // Adds to the onClick event, so the listeners assigned in the inspector still run.
            GetComponent<Button>().onClick.AddListener(OnClicked);
        }

        void OnClicked()
        {
            SoundManager.PlayFX(SoundFX.SOUND_CLICK);
        }
    }
}
