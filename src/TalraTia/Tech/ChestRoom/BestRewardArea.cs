using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech.Items;

namespace TalraTia.Tech.ChestRoom
{
    public class BestRewardArea : MonoBehaviour
    {
        public Image image;

        /// <summary>
        /// The best reward once a chest has shown it; it is given when claimed.
        /// </summary>
        public Reward reward;

        /// <summary>
        /// The color tints the sprite, so white shows it unchanged.
        /// </summary>
        public void SetUp(Sprite _sprite, Color _color)
        {
            image.sprite = _sprite;
            image.color = _color;
        }

        public void ClaimReward()
        {
            if (reward == null)
                return;
            reward.Collect(1);
            reward = null;
        }
    }
}
