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

        /// <summary>
        /// The boss banner reads Pre, the level number, then Post.
        /// </summary>
        public string bossLevelBandeauTextPre;
        public string bossLevelBandeauTextPost;

        /// <summary>
        /// Icons of the boss banner; left empty, the banner keeps its own.
        /// </summary>
        public Sprite icon;
        public Sprite iconBefore;

        public override void INIT()
        {
        }
    }
}
