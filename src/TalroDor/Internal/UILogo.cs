using UnityEngine;
using TMPro;

namespace TalroDor.Internal
{
    /// <summary>
    /// Logo whose canvas group and text are set in the inspector.
    /// </summary>
    public class UILogo : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public TextMeshProUGUI text;

        /// <summary>
        /// The logo's fill animations; the first one plays the tutorial.
        /// </summary>
        public GameObject[] fillUI;

        public void Hide()
        {

        }

        void Start()
        {

        }
    }
}
