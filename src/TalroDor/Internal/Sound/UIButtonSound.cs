using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TalroDor.Internal.Sound;
using TalroDor.Internal.AmazingABTest;

namespace TalroDor.Internal.Sound{
public class UIButtonSound : MonoBehaviour
    {
        public GameObject imageNO;
        void Start()
        {
            // Images are refreshed once here; later state changes show only where UpdateImages
            // runs again.
            UpdateImages();
        }
        void UpdateImages()
        {
        }
        public void OnClicked()
        {
        }
    }
}
