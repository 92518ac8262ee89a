using UnityEngine;

namespace TalraTia.Tech.Buttons {
    public class ButtonPressed : UnityEngine.MonoBehaviour {
        public bool animated;
        public float timeOfTravel;
        public float delayBetweenLoop;
        private float currentTime;
        private float normalizedValue;
        public UnityEngine.RectTransform mainRectTransform;
        /// <summary>
        /// rectTransform is private and unserialized, unlike mainRectTransform, which the Inspector
        /// sets.
        /// </summary>
        private UnityEngine.RectTransform rectTransform;
        private void Start() {
        }

        public void Animated(bool _isAnimated) {
        }

        private void Update() {
        }
    }

}
