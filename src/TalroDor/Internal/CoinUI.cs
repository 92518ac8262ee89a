using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal
{
    public class CoinUI : RewardPrefab
    {
        public RectTransform rect;
        public Transform coinRenderer;

        public GameObject particle;

        public bool isCompleted;

        public bool IsMoving;
        private float delay = 0;
        void OnDisable()
        {
        }

        public override void OnDespawned()
        {
        }
        
        /// <summary>
        /// Not DOTween's extension: takes start and target rects, an index, a completion callback
        /// and a start-position flag.
        /// </summary>
        public void DOScale(RectTransform startT, RectTransform targetT, int i, UnityAction callback, bool forceStartPos)
        {
        }

        public void DOMove(RectTransform startT, RectTransform targetT, int i, UnityAction callback)
        {
        }
    }
}
