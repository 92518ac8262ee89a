using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The meta features' panels shown over the level-end panels.
    /// </summary>
    public static class DalmevanTune
    {
        /// <summary>
        /// The rate-the-game panel, when the scene has one.
        /// </summary>
        public static UIPanelContainer panelRate;

        /// <summary>
        /// Makes a meta panel ready to be shown: its object is turned on.
        /// </summary>
        public static void ForceSetupSpecificPanel(GameObject panel)
        {
            panel.SetActive(true);
        }

        /// <summary>
        /// The away times, in seconds, set when offline earnings are shown.
        /// </summary>
        public static int timeBF, timeComeBack;

        public static void ChangeTimeBFTime(int time)
        {
            timeBF = time;
        }

        public static void ChangeTimeComeBack(int time)
        {
            timeComeBack = time;
        }
    }
}
