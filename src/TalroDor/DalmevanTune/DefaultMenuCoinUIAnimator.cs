using UnityEngine;
using TalraTia.Tech;

namespace TalroDor.DalmevanTune
{
    public class DefaultMenuCoinUIAnimator : SingletonMB<DefaultMenuCoinUIAnimator>
    {
        /// <summary>
        /// Both UI anchors are assigned in the inspector.
        /// </summary>
        public RectTransform CoinsDestination;
        public RectTransform CoinsOrigin;

        public void PlayDefaultCoinAnim(int amount)
        {
        }
    }
}
