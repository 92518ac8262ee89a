using System;
using System.Collections.Generic;
using TalraTia.Tech.Items;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// The daily rewards, a day each; after the last day they start again.
    /// </summary>
    public class DailyRewardDatas : ScriptableObject
    {
        public List<DailyReward> Rewards = new List<DailyReward>();

        /// <summary>
        /// A day's reward: its skin, or else its coins.
        /// </summary>
        [Serializable]
        public class DailyReward
        {
            public int Coins;
            public Skin Skin;
        }
    }
}
