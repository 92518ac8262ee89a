/*
 * Settings asset created from the AA create menu that holds one flag, largeButtonStart; its INIT
 * override does nothing.
 */
using TalroDor.Internal.Settings;
using UnityEngine;

namespace TalroDor.Internal.Settings
{
    [CreateAssetMenu(fileName = "ButtonStartSettings", menuName = "AA/ButtonStartSettings")]
    public class ButtonStartSettings : SOSingleton<ButtonStartSettings>
    {
        public bool largeButtonStart;

        public override void INIT()
        {
        }
    }
}
