using TMPro;
using TalroDor.Internal.UI;
using TalroDor.Internal.Settings.UI;
using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The wheel's texts, its saved claim state and its payout into the coin balance.
    /// </summary>
    public partial class UIClaimWheel
    {
        /// <summary>
        /// PlayerPrefs keys written when a wheel reward is claimed: a next round is due, and the
        /// claim's date.
        /// </summary>
        public const string NEXT_ROUND_KEY = "UIClaimWheel_NEXT_ROUND";
        public const string DATE_WHEEL_CLAIMED_KEY = "UIClaimWheel_DATE_WHEEL_CLAIMED";

        /// <summary>
        /// "COIN" or "COINS", the counted-up total and the multiplier won.
        /// </summary>
        public TextMeshProUGUI txtAnim;
        public TextMeshProUGUI txtCollectedNumber;
        public TextMeshProUGUI txtClaimCoef;

        /// <summary>
        /// Shown while the reward is counted up.
        /// </summary>
        public GameObject hidePanell;

        /// <summary>
        /// The reward panel of the success panel, the one in the scene even once the next level
        /// has replaced this wheel's.
        /// </summary>
        UICollectRewardContainer rewardContainer => UIPanelSuccess.instance.uiCollectRewardContainer;

        /// <summary>
        /// Adds the coins won to the balance.
        /// </summary>
        void GlobalCoinChange(int coins)
        {
            RewardManagerSettings.instance.currency.ForceAdd(coins);
        }

        void HideBtnCoins()
        {
            buttonClaimX1.gameObject.SetActive(false);
            buttonClaimXX.gameObject.SetActive(false);
        }

        void HideWheel()
        {
            gameObject.SetActive(false);
        }
    }
}
