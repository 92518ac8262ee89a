using System;
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using TalraTia.CrossSell;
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
        public static TimeSpan notifTime;

        public static DailyRewardManager Instance
        {
            get {
                return null;
            }
        }

        public DateTime LastCollectDate
        {
            get {
                return default(DateTime);
            }
            set {
            }
        }

        public int CurrentDailyIndex
        {
            get {
                int a;
                a = default(int);
                return a;
            }
            set {
            }
        }

        public AAGameEvent OnDailyRewardReadyEvent;

        public bool IsRewardAvailable()
        {
            bool a;
            a = default(bool);
            return a;
        }

        private TimeSpan ElapsedTimeSinceLastCollect()
        {
            return default(TimeSpan);
        }

        private void UnlockSkin()
        {
        }

        public void ShowReward(int amount)
        {
        }

        public void Claim()
        {
        }

        private void Awake()
        {
        }

        private void OnDestroy()
        {
        }

        private void Start()
        {
        }
    }
}
