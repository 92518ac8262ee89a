using TalroDor.Internal.Settings;
using UnityEngine;

namespace TalroDor.Internal.Settings
{
    // JUICE: Manage the options, false by default because it was the way it was before.
    [CreateAssetMenu(fileName = "PanelGameOverSettings", menuName = "AA/PanelGameOverSettings")]
    public class PanelGameOverSettings : SOSingleton<PanelGameOverSettings>
    {
        /// <summary>
        /// Unassigned GlobalBool references load as null.
        /// </summary>
        public GlobalBool canSkipLevelWithRvAtGameOverWithRV;
        public GlobalBool canSkipLevelWithRvAtGameOverWithoutRV;
        public GlobalBool autoReloadWithoutButtonAtGameOver;
        public float delay;
        /// <summary>
        /// The zero applies only to newly created assets; saved assets keep their stored angle.
        /// </summary>
        public float anglePanelGameOVer = 0;

        public override void INIT()
        {
        }
    }
}
