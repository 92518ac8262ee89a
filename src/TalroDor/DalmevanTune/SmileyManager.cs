/*
 * Swaps a face sprite as the race changes and plays a short scale pop each time. Rank changes and
 * finishes choose the win or lose face. The first arrival at the line shows the default face, and
 * only once. Every frame the face copies the main camera's rotation.
 */
using DG.Tweening;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    public class SmileyManager : MonoBehaviour
    {
        public SmileyConfig Config;
        public SpriteRenderer SpriteRenderer;
        public Transform AnimatedTr;
        private Sequence _anim;
        private bool _playerReachedLine;

        /// <summary>
        /// Cached once in Awake; Update reads it every frame.
        /// </summary>
        private Camera _mainCamera;

        private void Awake()
        {
            _mainCamera = Camera.main;
        }

        /// <summary>
        /// Ahead of the race (rank 1) the smiley wins, behind it loses.
        /// </summary>
        public void OnRankChanged(int rank)
        {
            ChangeSpriteAndAnimated(rank == 1 ? Config.WinAnimationSprite : Config.LoseAnimationSprite);
        }

        public void OnPlayerGetFirst()
        {
            // Only the first arrival changes the face; later calls return here.
            if (_playerReachedLine)
                return;

            _playerReachedLine = true;
            ChangeSpriteAndAnimated(Config.DefaultAnimationSprite);
        }

        public void OnOpponentGetFirst()
        {
        }

        public void OnGameStarted()
        {
        }

        public void OnFinished(bool isPlayer)
        {
            ChangeSpriteAndAnimated(isPlayer ? Config.WinAnimationSprite : Config.LoseAnimationSprite);
        }

        /// <summary>
        /// The new face pops: it grows and shrinks back.
        /// </summary>
        private void ChangeSpriteAndAnimated(Sprite s)
        {
            SpriteRenderer.sprite = s;
            // Kill(true) first completes any running pop, so the scale settles at 1 before the new
            // one starts.
            _anim?.Kill(true);
            _anim = DOTween.Sequence()
                .Append(AnimatedTr.DOScale(1.3f, 0.15f))
                .Append(AnimatedTr.DOScale(1f, 0.15f));
        }

        /// <summary>
        /// The smiley faces the camera.
        /// </summary>
        private void Update()
        {
            // Copying the camera rotation keeps the sprite turned toward the camera.
            transform.rotation = _mainCamera.transform.rotation;
        }
    }
}
