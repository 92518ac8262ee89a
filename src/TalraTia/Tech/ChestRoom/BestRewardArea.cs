using UnityEngine;
using UnityEngine.UI;

namespace TalraTia.Tech.ChestRoom
{
    public class BestRewardArea : MonoBehaviour
    {
        public Image image;

        /// <summary>
        /// The color tints the sprite, so white shows it unchanged.
        /// </summary>
        public void SetUp(Sprite _sprite, Color _color)
        {
            image.sprite = _sprite;
            image.color = _color;
        }
    }
}
