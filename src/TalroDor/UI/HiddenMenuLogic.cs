using UnityEngine;
using TalroDor.Internal;
using TalroDor.UI;

namespace TalroDor.UI
{
    /// <summary>
    /// Counts the taps on the hidden right and left buttons once the game manager has started:
    /// three on the right one, then three on the left one open the debug tools (the creative test
    /// canvas). A tap out of that order starts the count again.
    /// </summary>
    public class HiddenMenuLogic : AAMonoBehaviour
    {
        public int countRight;
        public int countLeft;

        public GameObject buttonLeft;
        public GameObject buttonRight;

        bool isActivated = false;

        const int TapsToOpen = 3;

        public void OnGameManagerStarted()
        {
            isActivated = true;
            countRight = countLeft = 0;
        }

        public void OnClickedButtonRight()
        {
            if (!isActivated) return;
            // A right tap after a left one is out of order: the count starts again with it.
            if (countLeft > 0) countLeft = countRight = 0;
            countRight++;
        }

        public void OnClickedButtonLeft()
        {
            if (!isActivated) return;
            if (countRight < TapsToOpen) { countRight = countLeft = 0; return; }
            if (++countLeft < TapsToOpen) return;
            countRight = countLeft = 0;
            TalroDor.Internal.TestApp.CreativeTestCanvas.Instance.Show();
        }
    }
}
