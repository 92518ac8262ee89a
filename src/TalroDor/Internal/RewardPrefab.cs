using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    public class RewardPrefab : Pickable
    {
        /// <summary>
        /// The coins this reward is worth.
        /// </summary>
        public int value = 1;

        public override void OnCollect(int index = 0, System.Action callback = null)
        {
            // Forwards index and callback unchanged so the base collect logic still runs.
            base.OnCollect(index, callback);
        }
    }
}
