using UnityEngine;
using TalroDor.Internal;
using TalroDor.Shop;
using TalroDor.UI;

namespace TalroDor.UI
{
    /// <summary>
    /// Every handler has an empty body. The counters, buttons and flag are not read here.
    /// </summary>
    public class HiddenMenuLogic : AAMonoBehaviour
    {
        public int countRight;
        public int countLeft;

        public GameObject buttonLeft;
        public GameObject buttonRight;

        bool isActivated = false;

        public void OnGameManagerStarted()
        {
        }

        public void OnClickedButtonRight()
        {

        }

        public void OnClickedButtonLeft()
        {
        }
    }
}
