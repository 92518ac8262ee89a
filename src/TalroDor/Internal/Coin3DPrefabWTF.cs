/*
 * A coin that scales in each time it is enabled. Once picked during a started game, it spawns
 * particles, plays the coin sound, adds one unit of currency and hands itself to EzPool.Destroy.
 * The isCollected flag is reset in OnEnable and set on the first valid pick, so a coin counts at
 * most once per enable. Collision handling reaches OnPicked through DOCollisionEnterLogic.
 */
using UnityEngine;
using DG.Tweening;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.Sound;

namespace TalroDor.Internal
{
    public class Coin3DPrefabWTF : AAMonoBehaviour
    {
        public new Rigidbody rigidbody;
        public BoxCollider boxCollider;

        public Collider[] results = new Collider[1];

        public bool isCollected = false;


        public AAGameEvent onCollectCoinEvent;
        public AAParticleSystem coinParticles;

        bool canOverlapp;

        void Awake()
        {
            // Without an assigned rigidbody the coin keeps its prefab physics settings.
            if (this.rigidbody == null)
                return;

            // Kinematic and gravity-free, so physics never moves the coin on its own.
            this.rigidbody.isKinematic = true;
            this.rigidbody.useGravity = false;
        }

        void DOBounds()
        {
            transform.DOScale(1, 0.5f);
        }


        public void OnEnable()
        {
            isCollected = false;
            // Starting at 0.9 lets DOBounds tween the scale up to 1 over 0.5 s, a small pop on
            // every enable.
            transform.localScale = Vector3.one * 0.9f;

            if (this.boxCollider != null)
            {
                this.boxCollider.enabled = true;
            }

            DOBounds();
        }

        public void OnDisable()
        {
        }

        public void ONUpdate(bool _gameHasStarted)
        {
        }

        public void DOCollisionEnterLogic(GameObject obj)
        {
            OnPicked();
        }

        public void OnPicked()
        {
            // A pick before the game starts returns before isCollected is set, so the coin can
            // still be collected later.
            if (!GameManager.Instance.gameHasStarted)
                return;
            if (isCollected)
                return;

            isCollected = true;

            // Unity's overloaded equality makes this true once the component has been destroyed.
            if (this == null)
                return;

            coinParticles.Spawn(transform.position);

            SoundManager.PlayFX(SoundFX.SOUND_COIN);
            RewardManagerSettings.instance.currency.ForceAdd(1);
            EzPool.Destroy(gameObject);
        }

        public void ForceOnPicked()
        {
        }
    }
}
