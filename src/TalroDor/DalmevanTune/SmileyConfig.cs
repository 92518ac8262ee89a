using UnityEngine;

namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// The smiley's faces: the usual one, and those of a racer ahead or behind.
    /// </summary>
    public class SmileyConfig : ScriptableObject
    {
        public Sprite DefaultAnimationSprite;
        public Sprite WinAnimationSprite;
        public Sprite LoseAnimationSprite;
    }
}
