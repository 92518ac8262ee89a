using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
    /// <summary>
    /// Defaults: coins off and hidden during play, but given on level completion.
    /// </summary>
    [CreateAssetMenu(fileName = "Reward Manager Settings", menuName = "AA/RewardManagerSettings")]
    public class RewardManagerSettings : SOSingleton<RewardManagerSettings>
    {
        [Header("Coins")]
        public bool useCoins = false;
        public bool showUiCoinsDuringGame = false;
        public bool giveCoinsWhenLevelCompleted = true;

        public override void INIT()
        {

        }
    }
}
