/*
 * On Start, lays out the maximum coin reward as a row of coins along local z. It spawns reward /
 * iconic-value coins spaced 0.5 apart, then the remainder as value-1 coins. For example, reward 23
 * with value 5 gives four coins at z 0 to 1.5 and three at z 5. doubleCoins sets multiplyValue to
 * 2 on each spawned coin.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    public class Coin3DSelfSpawn : Spawnable<Coin3D>
    {
        public bool doubleCoins;

        protected override void Start()
        {
            base.Start();
            var reward = RewardPrefab.GetMaxCoins();
            for (var i = 0; i < reward / RewardPrefab.GetIconicCoinValue(); i++)
            {
                Spawn(new Vector3(0, 0, i * 0.5f));
            }

            // All remainder coins share the same position, (quotient + 1) units along z.
            for (var i = 0; i < (reward % RewardPrefab.GetIconicCoinValue()); i++)
            {
                var coin = Spawn(new Vector3(0, 0, 1f * ((reward / RewardPrefab.GetIconicCoinValue()) + 1)));
                coin.value = 1;
            }
        }

        public override Coin3D Spawn(Vector3 localPosition)
        {
            var coin = base.Spawn(localPosition);
            if (doubleCoins)
            {
                coin.multiplyValue = 2;
            }

            return coin;
        }
    }
}
