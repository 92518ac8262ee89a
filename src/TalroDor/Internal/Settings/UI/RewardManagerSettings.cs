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

        /// <summary>
        /// The player's coin balance, kept in PlayerPrefs under its name "AADalmevanCoin": the one
        /// store that every coin reader and writer goes through.
        /// </summary>
        public TalraTia.Tech.Items.Currency currency;

        /// <summary>
        /// The coins a completed level gives.
        /// </summary>
        public int coinsReward = 50;

        /// <summary>
        /// Whether the success panel shows the end-of-level reward.
        /// </summary>
        [Header("Reward panel")]
        public GlobalBool useRewardManager;

        /// <summary>
        /// The animated layout: the reward icon scales in and its rays fade in.
        /// </summary>
        public bool isNewMode;

        /// <summary>
        /// Whether the panel shows its next-level button, and the green one.
        /// </summary>
        public bool hasCollectRewardButton;
        public bool useButtonNextGreen;

        /// <summary>
        /// The mission progress that the panel shows while it is above 0; hiding the panel
        /// resets it.
        /// </summary>
        public bool useMissionRewardProgressionAmount;
        public GlobalInt missionRewardProgressionAmount;

        public override void INIT()
        {

        }
    }
}
