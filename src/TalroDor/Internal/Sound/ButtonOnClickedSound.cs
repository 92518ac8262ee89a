using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal.Sound;
using TalroDor.Internal.AmazingABTest;


namespace TalroDor.Internal.Sound
{
    [RequireComponent(typeof(Button))]
    public class ButtonOnClickedSound : MonoBehaviour
    {
        void Awake()
        {
            // Replaces the whole onClick event, so listeners assigned in the inspector are dropped
            // and only OnClicked stays.
            var e = new Button.ButtonClickedEvent();
            e.AddListener(OnClicked);
            GetComponent<Button>().onClick = e;
        }

        void OnClicked()
        {
        }
    }
}
