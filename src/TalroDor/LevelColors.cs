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

        /// <summary>
        /// The colour of the given name.
        /// </summary>
        public Color GetColor(string valueName)
        {
            switch (valueName)
            {
                case "box_selected":
                    return boxSelected;
                case "link_box":
                    return linkBox;
                case "number_box":
                    return numberBox;
                case "white":
                    return white;
                case "red":
                    return red;
                case "boxblock":
                    return boxBlock;
                // Unknown names give red instead of throwing.
                default:
                    return Color.red;
            }
        }

        /// <summary>
        /// Each colour here is a field of its own name, so there are no keys to fill in.
        /// </summary>
        public void FillWithMyKEYold()
        {
        }
    }
}
