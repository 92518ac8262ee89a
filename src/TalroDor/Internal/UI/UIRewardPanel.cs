using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// The reward bag of the HUD. The last panel to wake is the instance.
    /// </summary>
    public class UIRewardPanel : MonoBehaviour
    {
        public static UIRewardPanel instance;

        [SerializeField] private Transform bag;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The bag bounces once, from its rest scale.
        /// </summary>
        public void BagBounce()
        {
            bag.DOComplete();
            bag.DOPunchScale(Vector3.one * 0.2f, 0.3f, 3, 0);
        }
    }
}
