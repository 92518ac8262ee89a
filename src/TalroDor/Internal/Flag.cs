using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    public class Flag : AAMonoBehaviour
    {
        public float rotationHidded = 0;
        public float rotationShowned = 180;

        public Transform transformToAnimate;

        bool isShowned = false;

        void Awake()
        {
            // Animates the flag itself when nothing is assigned.
            if (transformToAnimate == null)
                this.transformToAnimate = transform;
        }

        public void SHOW()
        {
            // Runs once per instance, because isShowned is never reset.
            if (isShowned)
                return;

            isShowned = true;
            // The scale starts 0.5 s after the call and lasts 0.3 s, so full scale is reached at
            // 0.8 s.
            AATools.DelayAction(0.5f,() =>
            {
                this.transformToAnimate.DOScale(1f, 0.3f).SetEase(Ease.InBounce);
            });
        }
    }
}
