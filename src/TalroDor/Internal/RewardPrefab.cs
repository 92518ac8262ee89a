using DG.Tweening;
using TalroDor.Internal.Settings.UI;
using UnityEngine;

namespace TalroDor.Internal
{
    public class RewardPrefab : Pickable
    {
        /// <summary>
        /// The coins this reward is worth.
        /// </summary>
        public int value = 1;

        /// <summary>
        /// The coins are worth value times this; a doubled spawn makes it 2.
        /// </summary>
        public int multiplyValue = 1;

        /// <summary>
        /// The coins a spawner's coins are worth in all: the level's reward.
        /// </summary>
        public static int GetMaxCoins() => RewardManagerSettings.instance.coinsReward;

        /// <summary>
        /// The worth of one big ("iconic") coin, the value of the coin prefab; the rest of an amount
        /// is made of 1-coin coins.
        /// </summary>
        public static int GetIconicCoinValue() => 10;

        /// <summary>
        /// A collected coin pays its worth into the coin balance and goes back to its pool.
        /// </summary>
        public override void OnCollect(int index = 0, System.Action callback = null)
        {
            RewardManagerSettings.instance.currency.ForceAdd(value * multiplyValue);
            EzPool.Destroy(gameObject);
            // Forwards index and callback unchanged so the base collect logic still runs.
            base.OnCollect(index, callback);
        }
    }
}
