using UnityEngine;
using TalraTia.Tech;
using TalroDor.Internal.UI;

namespace TalroDor.DalmevanTune
{
    public class DefaultMenuCoinUIAnimator : SingletonMB<DefaultMenuCoinUIAnimator>
    {
        /// <summary>
        /// Both UI anchors are assigned in the inspector.
        /// </summary>
        public RectTransform CoinsDestination;
        public RectTransform CoinsOrigin;

        /// <summary>
        /// Coins fly from the origin to the destination to show the amount; the flight pays nothing.
        /// </summary>
        public void PlayDefaultCoinAnim(int amount)
        {
            RewardManager.SpawnUICoins(CoinsOrigin, CoinsDestination, CoinsOrigin, null, false, false, amount);
        }
    }
}
