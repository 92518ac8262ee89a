using System;
using TalroDor;
using TalroDor.Internal.Settings;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal.Settings.UI;
using TMPro;

namespace TalroDor.Internal.UI
{
    public class UICollectOfflineEarningsContainer : UIPanelContainer
    {
        

        /// <summary>
        /// The last time the game was open, in ticks; its own key, apart from the wheel of
        /// fortune button's "LAST_OPEN_TIME".
        /// </summary>
        private const string LAST_OPEN_TIME = "OFFLINE_LAST_OPEN_TIME";

        [SerializeField] private DateTime _lastOpenedTime;
        [SerializeField] private GameObject container;
        [SerializeField] private GlobalInt totalCoinsEarned;
        [SerializeField] private GlobalInt spendTimeInSeconds;
        [SerializeField] private AAGameEventBool onOpenHide;
        private bool _hidden;

        [SerializeField] private bool isAwake = false;
        [SerializeField] private bool wasFirstLaunch = false;
        [SerializeField] private string derniereDateOff;
        [SerializeField] private string derniereDateComeBack;
        [SerializeField] private GlobalBool useLoadingPage;
        [SerializeField] private CurrentLevel _currentLevel;
        /// <summary>
        /// Static, so offline earnings are computed at most once per app run, whichever instance
        /// hears the first level load.
        /// </summary>
        private static bool aleadyChecked;
        /// <summary>
        /// The hours the cheat has added, taken off the time kept when the game closes until the
        /// next check has counted them.
        /// </summary>
        private static int hoursAdded;

        public Image rewardIcon;
        public Image imageRadialRayon;

        public UIButtonClaim claimBtn;
        public UIButtonClaim claimRvBtn;

        public TextMeshProUGUI textCountCoins;
        public RectTransform targetUICoin;
        [SerializeField] private protected AAGameEvent OnUpdateCoinEvent;

        /// <summary>
        /// The coins earned for each second away.
        /// </summary>
        [SerializeField] private GlobalFloat VALUE_TO_USE;

        private int minTime
        {
            get
            {
                return 60;
            }
        }

        private int maxTime
        {
            get
            {
                return MenuManagerSettings.instance.offlineReward.maxEarnOfflineTimeMinute;
            }
        }


        /// <summary>
        /// A cheat: the last-open time kept when the game closes goes back an hour, so the next
        /// start counts one hour more away.
        /// </summary>
        public static void Add1Hour()
        {
            hoursAdded++;
        }

        public void Awake()
        {
            if (_currentLevel == null)
                _currentLevel = CurrentLevel.instance;
        }

        /// <summary>
        /// The game closing or going to the background keeps the time for the next start, whose
        /// check runs again.
        /// </summary>
        void OnApplicationPause(bool paused)
        {
            if (paused)
                OnApplicationQuit();
        }

        void OnApplicationQuit()
        {
            PlayerPrefs.SetString(LAST_OPEN_TIME, DateTime.Now.AddHours(-hoursAdded).Ticks.ToString());
            aleadyChecked = false;
        }

        public void OnGameManagerHasStarted()
        {
            if (aleadyChecked == false)
                GetOfflineEarnings();
            aleadyChecked = true;
        }


        private void GetOfflineEarnings()
        {
            Debug.Log($"OfflineEarrning");
            hoursAdded = 0;

            var lastOpenedCoded =
                PlayerPrefs.GetString(LAST_OPEN_TIME, DateTime.Now.Ticks.ToString());

            _lastOpenedTime = new DateTime(Convert.ToInt64(lastOpenedCoded));
            // Only a stored value of zero ticks gives DateTime.MinValue.
            if (_lastOpenedTime == DateTime.MinValue)
            {
                // we have invoked the idle earnings method BEFORE you have had a 
                // chance to set your last open time
                Debug.LogError("lastOpenTime was not yet set -- have you called save yet?");

                Debug.Log("HIDE " + name);
                Hide();
                return;
            }
            else
                // Determine how much seconds have passed, up to the cap of maxTime minutes
                spendTimeInSeconds.value = (int)Math.Min(DateTime.Now.Subtract(_lastOpenedTime)
                    .TotalSeconds, maxTime * 60);

            Debug.LogWarning($"spendTime: {spendTimeInSeconds.value} " +
                             $"total minutes: {spendTimeInSeconds.value / 60}" +
                             $"total minutes: {spendTimeInSeconds.value / 60}"
            );
            // Example: 0.5 coins per second, 3600 seconds away and coefCoins 2 give 3600 coins.
            var coinsPreCalc = VALUE_TO_USE.value
                               * spendTimeInSeconds.value
                               * MenuManagerSettings.instance.offlineReward.coefCoins;


            // Amounts under one coin would truncate to zero, so the panel is hidden instead.
            if (coinsPreCalc >= 1)
            {
                totalCoinsEarned.value = (int)coinsPreCalc;

                // If the player was away less than minTime (60 seconds), the panel hides even
                // though totalCoinsEarned is already set.
                if (minTime > spendTimeInSeconds.value)
                {
                    container.SetActive(false);
                    Hide();
                }
                else
                {
                    container.SetActive(true);
                    textCountCoins.text = totalCoinsEarned.value.ToString();

                    // Random.Range with ints excludes the maximum, so this adds 60 to 7199
                    // seconds. For example, 600 seconds away gives 660 to 7799.
                    int time = spendTimeInSeconds.value + UnityEngine.Random.Range(1 * 60, 120 * 60);
                    DalmevanTune.ChangeTimeBFTime(time);
                    // This is a separate draw, so the two times usually differ.
                    time = spendTimeInSeconds.value + UnityEngine.Random.Range(1 * 60, 120 * 60);
                    DalmevanTune.ChangeTimeComeBack(time);

                    Debug.LogError("TIMEDATECOIN");
                    Debug.LogError(DateTime.Now.ToString());
                }
            }
            else
            {
                totalCoinsEarned.value = 0;
                container.SetActive(false);
                Hide();
            }
        }

        public void OnClickedClaimX5()
        {
            // Coins are paid only when the ad reports success.
            AASauce.ShowRewardedVideo(OnRvSuccess);
        }

        void OnRvSuccess(bool isSuccess)
        {
            if (isSuccess == true)
            {
                Debug.LogError("OnClaimX5");
                // Pays five times the coins earned.
                RewardManagerSettings.instance.currency.ForceAdd(
                    totalCoinsEarned * 5);

                _hidden = true;
                DOAnimCoinsUI();

                //close the panel
                DOVirtual.DelayedCall(2, delegate { CloseRewardedPannel(); });
            }
        }

        public void OnClickedClaim()
        {
            Debug.LogError("OnClaimNOTX5");
            RewardManagerSettings.instance.currency.ForceAdd(totalCoinsEarned.value);
            DOAnimCoinsUI();
            DOVirtual.DelayedCall(2, delegate { CloseRewardedPannel(); });
        }

        private System.Collections.IEnumerator WaitForMainSceneLoaded()
        {
            yield return new WaitForSeconds(2);
        }

        private void DOAnimCoinsUI()
        {
            DisableAllButtons();
        }

        private void CloseRewardedPannel()
        {
            container.SetActive(false);
        }

        private void DisableAllButtons()
        {
            // Blocks raycasts on this panel's CanvasGroups, so no second claim lands before closing.
            foreach (var element in GetComponentsInChildren<CanvasGroup>())
            {
                DisableButton(element);
            }
        }

        private void DisableButton(CanvasGroup c)
        {
            c.blocksRaycasts = false;
        }

        public override void Hide()
        {
            base.Hide();
        }
    }
}
