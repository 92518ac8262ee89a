using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// The stars the player holds in the current level; each level starts with all of them. The
    /// instance is set in Awake, so it must come before the panels that reset it.
    /// </summary>
    public class StarsHandler : MonoBehaviour
    {
        public static StarsHandler instance;

        public int maxStars = 3;
        public int stars;

        private void Awake()
        {
            instance = this;
        }

        public void Reset()
        {
            stars = maxStars;
        }
    }
}
