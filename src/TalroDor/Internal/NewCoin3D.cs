/*
 * A trigger coin that reacts only to colliders on the "Player" layer. On first contact it hides
 * its visual, plays the coin sound, spawns a particle copy, adds 51 currency and raises
 * onCollectCoinEvent with 51. isCollected is never cleared, so each instance pays out once. Every
 * enable restarts a DOTween rotation.
 */
using UnityEngine;
using DG.Tweening;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.Sound;

namespace TalroDor.Internal
{
    public class NewCoin3D : MonoBehaviour
    {
        bool isCollected = false;
        public Transform coinTransform;
        public GameObject particlesGO;
        public AAGameEventInt onCollectCoinEvent;
        [HideInInspector] DG.Tweening.Tweener tween;
        Sequence sequence;

        /// <summary>
        /// Stays -1 until Start resolves the layer. No real layer index is -1, so triggers before
        /// Start, or with no "Player" layer defined, are ignored.
        /// </summary>
        int layerPlayer = -1;

        public bool hideCoinOnABTestLessCoins = false;

        void Start()
        {
            layerPlayer = LayerMask.NameToLayer("Player");
        }

        public void OnTriggerEnter(Collider other)
        {
            if (isCollected)
                return;
            if (other.gameObject.layer != layerPlayer)
                return;
            isCollected = true;
            // Only the visual child is hidden; this object and its trigger stay active, and
            // isCollected blocks repeat hits.
            coinTransform.gameObject.SetActive(false);

            SoundManager.PlayFX(SoundFX.SOUND_COIN);
            GameObject.Instantiate(particlesGO, transform.position, Quaternion.identity);
            RewardManagerSettings.instance.currency.ForceAdd(51);
            onCollectCoinEvent.Raise(51);
            Debug.Log("[3DCoins] Coin picked.");
        }


        public void StartRotation()
        {
            // Killing an active tween first keeps repeated enables from stacking rotations.
            if (tween.IsActive())
                tween.Kill();
            // Spins Y to 360 over 0.8 s with FastBeyond360, then yoyos back, for 1.6 s in all. The
            // x and z angles are kept.
            tween = transform.DORotate(new Vector3(transform.eulerAngles.x, 360, transform.eulerAngles.z), 0.8f, RotateMode.FastBeyond360).SetLoops(2, LoopType.Yoyo);
        }

        void OnEnable()
        {
            StartRotation();
        }

        void OnDisable()
        {

        }
    }
}
