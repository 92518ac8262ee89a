/*
 * Singleton settings asset that gives access to the flag switching upgrade buttons on and to the
 * three upgrade button assets.
 */
using UnityEngine;
using TalroDor.Internal.Settings;
using TalroDor.Internal.SOEvent;
namespace TalroDor.Internal
{
    public class UpgradeManagerSettings : SOSingleton<UpgradeManagerSettings>
    {
        /// <summary>
        /// new hides base-class members of the same name; code reaching this asset through its base
        /// type sees those instead.
        /// </summary>
        [SerializeField] new public GlobalBool useUpgradeButtons = null;
        [SerializeField] new public UpgradeButtonSO UpgradeButton1 = null;
        [SerializeField] new public UpgradeButtonSO UpgradeButton2 = null;
        [SerializeField] new public UpgradeButtonSO UpgradeButton3 = null;


        public override void INIT()
        {

        }
    }
}
