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
        /// <summary>
        /// Only ever set to true here, so the default sprite change in OnPlayerGetFirst happens at
        /// most once per instance.
        /// </summary>
        private bool _playerReachedLine;

        private Camera _mainCamera;

        private void Awake()
        {
            _mainCamera = Camera.main;
        }

        public void OnRankChanged(int rank)
        {
        }

        public void OnPlayerGetFirst()
        {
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

        /// <summary>
        /// Not gated by _playerReachedLine, so it runs on every finish.
        /// </summary>
        public void OnFinished(bool isPlayer)
        {
            ChangeSpriteAndAnimated(isPlayer ? Config.WinAnimationSprite : Config.LoseAnimationSprite);
        }

        private void ChangeSpriteAndAnimated(Sprite s)
        {
        }

        private void Update()
        {
        }
    }
}
