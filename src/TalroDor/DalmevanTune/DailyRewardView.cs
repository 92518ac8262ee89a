using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    public class DailyRewardView : MonoBehaviour
    {
        public DailyRewardUIGift GiftPrefab;
        public Transform GridParent;
        public Transform BestGiftParent;
        public GameObject ViewRoot;

        private DailyRewardUIGift _currentGift;

        /// <summary>
        /// Private and not serialized, so Unity leaves it null until code creates it.
        /// </summary>
        private List<DailyRewardUIGift> _gifts;
        private bool _claimed;

        /// <summary>
        /// A gift for each day; the last day's, the best, has its own place.
        /// </summary>
        private void Awake()
        {
            _gifts = new List<DailyRewardUIGift>();
            int days = DailyRewardManager.Instance.RewardsData.Rewards.Count;
            for (int i = 0; i < days; i++)
                _gifts.Add(Instantiate(GiftPrefab, i == days - 1 ? BestGiftParent : GridParent));
        }

        /// <summary>
        /// The days' gifts: those claimed are open, and the next day's is the one to claim.
        /// </summary>
        public void Show()
        {
            var manager = DailyRewardManager.Instance;
            for (int i = 0; i < _gifts.Count; i++)
                _gifts[i].Init(i == _gifts.Count - 1, i, manager.CurrentDailyIndex, manager.RewardsData.Rewards[i]);
            _currentGift = _gifts[manager.CurrentDailyIndex];
            _claimed = false;
            ViewRoot.SetActive(true);
        }

        public void Hide()
        {
            ViewRoot.SetActive(false);
        }

        /// <summary>
        /// Claims the day's reward, once, while it waits: its gift opens.
        /// </summary>
        public void OnClaimClicked()
        {
            if (_claimed || !DailyRewardManager.Instance.IsRewardAvailable())
                return;
            _claimed = true;
            _currentGift.PlayAnim();
            DailyRewardManager.Instance.Claim();
        }
    }
}
