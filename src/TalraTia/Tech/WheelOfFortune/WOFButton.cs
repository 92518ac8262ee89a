/*
 * Forwards a button press to the assigned RVModule's SendMessageDisplay.
 */
using UnityEngine;
using TalraTia.Tech.RVModules;

namespace TalraTia.Tech.WheelOfFortune
{
    public class WOFButton : MonoBehaviour
    {
        [SerializeField] private RVModule module;

        public void DisplayWOF()
            => module.SendMessageDisplay();
    }
}
