using UnityEngine;

namespace TalroDor
{
    /// <summary>
    /// The board colours of a range of levels.
    /// </summary>
    [System.Serializable]
    public class LevelColors
    {
        public Color boxSelected;
        public Color linkBox;
        public Color numberBox;
        public Color white;
        public Color red;
        public Color boxBlock;
    }
}
