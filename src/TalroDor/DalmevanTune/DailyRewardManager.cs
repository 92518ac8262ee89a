using System;
using System.Globalization;
using TalroDor.Internal;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using TalraTia.Tech;
using TalraTia.Tool.Shop;

namespace TalroDor.DalmevanTune
{
    public class DailyRewardManager : MonoBehaviour
    {
        /// <summary>
        /// Static backing field for Instance, shared by every DailyRewardManager.
        /// </summary>
        private static DailyRewardManager _instance;
        /// <summary>
        /// Stored key strings; a changed string no longer matches values saved under the old one.
        /// </summary>
        private const string LAST_DAILY_REWARD_DATE = "Dalmevan_Last_Daily_reward_Date";
        private const string CURRENT_DAILY_INDEX = "Dalmevan_CurrentDailyIndex";

        public DailyRewardDatas RewardsData;
        /// <summary>
        /// Static, so one value is shared by all instances and outlives scene changes.
        /// </summary>
        public static DateTime notifTime;

        public static DailyRewardManager Instance
        {
            get {
                return _instance;
            }
        }

        /// <summary>
        /// When the last reward was claimed (UTC, kept as a round-trip date); never claimed gives
        /// DateTime.MinValue.
        /// </summary>
        public DateTime LastCollectDate
        {
            get {
                string date = PlayerPrefs.GetString(LAST_DAILY_REWARD_DATE, DateTime.MinValue.ToString("o"));
                return DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            set {
                PlayerPrefs.SetString(LAST_DAILY_REWARD_DATE, value.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// The day whose reward comes next, from 0.
        /// </summary>
        public int CurrentDailyIndex
        {
            get {
                return PlayerPrefs.GetInt(CURRENT_DAILY_INDEX, 0);
            }
            set {
                PlayerPrefs.SetInt(CURRENT_DAILY_INDEX, value);
            }
        }

        public AAGameEvent OnDailyRewardReadyEvent;

        /// <summary>
        /// A reward a day: the next one waits a day after the last was claimed.
        /// </summary>
        public bool IsRewardAvailable()
        {
            return ElapsedTimeSinceLastCollect() >= TimeSpan.FromDays(1);
        }

        private TimeSpan ElapsedTimeSinceLastCollect()
        {
            return DateTime.UtcNow - LastCollectDate;
        }

        /// <summary>
        /// The day's skin is unlocked in the shop.
        /// </summary>
        private void UnlockSkin()
        {
            Shop.Instance.UnlockWithVirtualMoney(RewardsData.Rewards[CurrentDailyIndex].Skin);
        }

        /// <summary>
        /// Pays the day's coins into the one balance, which the coin counter shows.
        /// </summary>
        public void ShowReward(int amount)
        {
            RewardManagerSettings.instance.currency.ForceAdd(amount);
        }

        /// <summary>
        /// Gives the day's reward, once a day, and moves on to the next day (after the last, the
        /// first again); the next reward is then a day away.
        /// </summary>
        public void Claim()
        {
            if (!IsRewardAvailable())
                return;
            var reward = RewardsData.Rewards[CurrentDailyIndex];
            if (reward.Skin != null)
                UnlockSkin();
            else
                ShowReward(reward.Coins);
            CurrentDailyIndex = (CurrentDailyIndex + 1) % RewardsData.Rewards.Count;
            LastCollectDate = DateTime.UtcNow;
            notifTime = LastCollectDate.AddDays(1);
        }

        private void Awake()
        {
            _instance = this;
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// The moment the next reward is ready is noted for the notification, and a reward that waits
        /// is announced.
        /// </summary>
        private void Start()
        {
            notifTime = LastCollectDate.AddDays(1);
            if (IsRewardAvailable())
                OnDailyRewardReadyEvent.Raise();
        }
    }
}
