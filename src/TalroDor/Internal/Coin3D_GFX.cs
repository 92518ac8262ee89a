/*
 * A visual-only coin. Animate builds one DOTween sequence: a 0.5 s move up to 4 units in a random
 * upper xy direction, three hops back over one second, and a 0.2 s pause, after which OnCollect
 * runs. OnDisable kills the sequence so a deactivated coin does not finish it.
 */
using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    public class Coin3D_GFX : RewardPrefab
    {
        public GameObject particlesGO;
        public Transform child;
        [HideInInspector] private Tweener tween;
        private Sequence sequence;

        public override void OnSpawned()
        {
            Debug.Log("SpawnReward_GFX");
        }

        public void Animate(float delay)
        {
            var time = 0.5f;
            var vec = Vector3.up + Vector3.Cross(Vector3.up, new Vector3(0, 0, -1)) * Random.Range(-0.2f, 0.2f);
            sequence = DOTween.Sequence();
            vec = Random.onUnitSphere;
            vec.z = 0;
            vec.y = Mathf.Abs(vec.y);
            
            sequence.Append(transform.DOLocalMove(transform.localPosition + vec * 4f, 0.5f));
            // The jump target is read when the sequence is built, before the move runs, so the
            // coin lands back where it started.
            sequence.Append(transform.DOLocalJump(transform.localPosition, 1, 3, 1, false).SetEase(Ease.InFlash));
            // AppendInterval returns the sequence, so OnCollect fires after the whole sequence,
            // not after the interval alone.
            sequence.AppendInterval(0.2f).OnComplete(() =>
            {
                OnCollect();
            });
        }

        private void bec()
        {
        }

        private void OnDisable()
        {
            if (sequence != null)
            {
                sequence.Kill();
                sequence = null;
            }
        }

        private void DestroyCoin()
        {
            gameObject.SetActive(false);
        }
    }
}
