/*
 * Holds two upgrade buttons. Start does nothing, so neither is hidden until RefreshABTest runs,
 * which deactivates both.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    public class UpgradeButtonABTestSelector : MonoBehaviour
    {
        public GameObject ArmsButton;
        public GameObject AirShipButton;

        void Start()
        {
        }

        public void RefreshABTest()
        {
            ArmsButton.SetActive(false);
            AirShipButton.SetActive(false);
        }
    }
}
