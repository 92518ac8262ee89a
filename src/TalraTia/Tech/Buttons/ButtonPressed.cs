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
            rectTransform = GetComponent<RectTransform>();
        }

        public void Animated(bool _isAnimated) {
            animated = _isAnimated;
            currentTime = 0f;
        }

        /// <summary>
        /// While animated, the button goes down to its main rect's position and back up in
        /// timeOfTravel, then waits delayBetweenLoop before the next press.
        /// </summary>
        private void Update() {
            if (!animated)
                return;
            currentTime += Time.deltaTime;
            if (currentTime > timeOfTravel + delayBetweenLoop)
                currentTime = 0f;
            normalizedValue = Mathf.Clamp01(currentTime / timeOfTravel);
            rectTransform.anchoredPosition = Vector2.Lerp(Vector2.zero, mainRectTransform.anchoredPosition, Mathf.Sin(normalizedValue * Mathf.PI));
        }
    }

}
