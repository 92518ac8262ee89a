/*
 * Keeps the player's hint count in PlayerPrefs and shows it on a button reached through the static
 * instance. The button is hidden when the game manager starts and shown once a game starts with
 * hints left. A click spends one hint, logs the use to analytics, shows a big-text message and
 * asks the game manager to recalculate hints.
 */
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using TalroDor.Internal.UI;
using TMPro;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    public class ButtonHint : AAMonoBehaviour
    {
        public static ButtonHint instance;

        [SerializeField]
        private GameObject container;

        [SerializeField]
        private TextMeshProUGUI hintAmountText;

        private int _hintAmount;

        public int HintAmount
        {
            get => _hintAmount;
            // Every assignment is saved at once, including the decrement on click.
            set
            {
                _hintAmount = value;
                PlayerPrefs.SetInt(PlayerPrefHintAmount, _hintAmount);
            }
        }

        private const string PlayerPrefHintAmount = "HintAmount";

        private void Awake()
        {
            instance = this;

            // GetInt gives 0 when the key was never saved, so a new player starts with no hints.
            HintAmount = PlayerPrefs.GetInt(PlayerPrefHintAmount);
        }

        public void OnClickedHintButton()
        {
            Debug.LogError(HintAmount);

            // The prefix decrement stores the new count before the test, so 1 becomes 0 and the
            // button hides.
            if (--HintAmount == 0)
            {
                Hide();
            }

            var reward = AASauce.IsRewardedVideoAvailable() ? $"Rewarded w/ {AdProvider.UnityAds}" : "No Ads";


            // The value sent is the count left after this use.
            AAAnalytics.TrackCustomEvent("Use_Powerup", new System.Collections.Generic.Dictionary<string, object>
                                         { { "_source", "Ingame" },
                                           { "_parameter_1", "Hint" },
                                           { "_value", HintAmount.ToString() }
                                         });


            UITextBigEvent.instance.Show($"+1 Hint" + System.Environment.NewLine + $"({reward})", Color.white);

            GameManager.Instance.CalculateHints();

            hintAmountText.text = HintAmount.ToString();
        }

        /// <summary>
        /// The count is shown; the button waits for the game to start.
        /// </summary>
        public void OnGameManagerStarted()
        {
            hintAmountText.text = HintAmount.ToString();
            Hide();
        }

        public void OnGameStarted(bool isStarted)
        {
            // False leaves the current visibility unchanged; with no hint left the button stays hidden.
            if (isStarted && HintAmount > 0)
                Show();
        }


        public void Show()
        {
            container.SetActive(true);
        }

        public void Hide()
        {
            container.SetActive(false);
        }
    }
}
