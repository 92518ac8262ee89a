using DG.Tweening;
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
        /// <summary>
        /// A coin put away stops its tweens.
        /// </summary>
        void OnDisable()
        {
            rect.DOKill();
            coinRenderer.DOKill();
        }

        /// <summary>
        /// Back to the pool.
        /// </summary>
        public override void OnDespawned()
        {
            IsMoving = false;
            gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Not DOTween's extension: takes start and target rects, an index, a completion callback
        /// and a start-position flag. The coin grows in where it is, or on the start when forced
        /// there, the coin of index i a little after the previous one.
        /// </summary>
        public void DOScale(RectTransform startT, RectTransform targetT, int i, UnityAction callback, bool forceStartPos)
        {
            if (forceStartPos)
                rect.position = startT.position;
            IsMoving = true;
            isCompleted = false;
            delay = i * 0.02f;
            coinRenderer.localScale = Vector3.zero;
            coinRenderer.DOScale(1f, 0.2f).SetDelay(delay).OnComplete(() => callback?.Invoke());
        }

        /// <summary>
        /// Flies to the target, then goes back to the pool and calls back.
        /// </summary>
        public void DOMove(RectTransform startT, RectTransform targetT, int i, UnityAction callback)
        {
            rect.DOMove(targetT.position, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
            {
                isCompleted = true;
                OnDespawned();
                callback?.Invoke();
            });
        }
    }
}
