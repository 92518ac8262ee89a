using UnityEngine;

namespace TalroDor.Internal.Settings
{
    /// <summary>
    /// The Create menu and default file name use ProgressBarGridSettings, not the class name.
    /// </summary>
    [CreateAssetMenu(fileName = "ProgressBarGridSettings", menuName = "AA/ProgressBarGridSettings")]
    public class GridBonusSettings : SOSingleton<GridBonusSettings>
    {
        public GlobalBool USE_GRID_STEP_BONUS;

        public override void INIT()
        {
        }
    }
}
