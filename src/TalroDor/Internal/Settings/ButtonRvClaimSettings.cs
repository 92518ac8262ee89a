/*
 * Settings asset created from the AA create menu; it has no fields, and its INIT override does
 * nothing.
 */
using TalroDor.Internal.Settings;
using UnityEngine;

namespace TalroDor.Internal.Settings
{
    [CreateAssetMenu(fileName = "ButtonRvClaimSettings", menuName = "AA/ButtonRvClaimSettings")]
    public class ButtonRvClaimSettings : SOSingleton<ButtonRvClaimSettings>
    {
        public override void INIT()
        {
        }
    }
}
