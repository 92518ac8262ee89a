/*
 * A collectible coin reward. OnSpawned resets it for reuse from the spawner and caches the Player
 * and Arms layer indices. A trigger entered by either layer calls OnPicked, which lets a coin
 * collect only once per spawn. Collecting raises an event carrying "index:value", spawns a
 * particle at locator, then defers to the base. StartRotation runs a separate scatter-and-scale
 * tween and deactivates the coin after five seconds. OnDisable kills that tween so a pooled coin
 * stops animating.
 */
using System;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace TalroDor.Internal
{
    public class Coin3D : RewardPrefab
    {
        private bool isCollected;
        public GameObject particlesGO;
        public AAGameEventString onCollectCoinEvent;
        [HideInInspector] private Tweener tween;

        private Sequence sequence;

        private int layerPlayer;
        private int layerArms;

        public override void OnSpawned()
        {
            name = "Coin3D " + transform.localPosition.z;
            // NameToLayer returns -1 for an unknown layer, and then that layer never matches.
            layerPlayer = LayerMask.NameToLayer("Player");
            layerArms = LayerMask.NameToLayer("Arms");
            isCollected = false;
        }

        /// <summary>
        /// The player (or its arms) picks the coin up.
        /// </summary>
        public override void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer == layerPlayer || other.gameObject.layer == layerArms)
                OnPicked();
        }

        /// <summary>
        /// Collected once.
        /// </summary>
        public override void OnPicked()
        {
            if (isCollected)
                return;
            isCollected = true;
            OnCollect();
        }

        public override void OnCollect(int index = 0, Action callback = null)
        {
            // Index 0 with value 5 raises "0:5".
            onCollectCoinEvent.Raise(index + ":" + value);
            collectParticle.Spawn(locator.position);
            base.OnCollect(index, callback);
        }

        public void StartRotation()
        {
            // The deactivation is scheduled independently of the tween's one-second length.
            Invoke(nameof(DestroyCoin), 5);
            var a = Random.Range(0f, 30f);
            sequence = DOTween.Sequence();
            var time = 1f;
            var delay = 0;
            // The random direction is flattened to the xy plane and flipped into the upper half,
            // giving a target 2 units from the coin.
            var vec = Random.onUnitSphere;
            vec.z = 0;
            vec.y = Mathf.Abs(vec.y);
            var pos = transform.localPosition + vec * 2;
            var sss = a - delay;
            var targetPos = UI.RewardManager.instance.transform.position;
            var targetScale = transform.localScale * 0.2f;
            // Tweens pos.x from a (0 to 30) down to 0 over one second, so the point the coin
            // chases slides in x. SetUpdate(true) makes the tween ignore Time.timeScale.
            tween = DOTween.To(x => pos.x = x, a, -delay, time).OnUpdate(() =>
            {
                // With a = 0.1 at the start, this gives 0.4, and the scale becomes 1.2.
                var scale = Mathf.Clamp01((sss - tween.ElapsedPercentage()) * 4);
                if (scale > 0)
                {
                    scale = (1f + scale * 0.5f);
                    tr.localScale = Vector3.one * scale;
                }
                else
                    tr.localScale = Vector3.Lerp(Vector3.one * 1.5f, targetScale,
                        (sss - tween.ElapsedPercentage())*6);
   
                // Each update covers deltaTime·(4 + 0.4·progress) of the remaining gap; at 60 fps
                // that is about 0.067, rising to 0.073.
                tr.localPosition = Vector3.Lerp(tr.localPosition, pos,
                    (Time.deltaTime * (4 + tween.ElapsedPercentage()* 0.4f)));
            }).SetUpdate(true);
            sequence.Join(tween);
        }

        private void OnEnable()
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
            go.SetActive(false);
        }
    }
}
