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

        private void Awake()
        {
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        public void OnClaimClicked()
        {
        }
    }
}
