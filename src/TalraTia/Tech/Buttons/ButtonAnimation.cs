namespace TalraTia.Tech.Buttons {
    public class ButtonAnimation : UnityEngine.MonoBehaviour {
        public TalraTia.Tech.Buttons.ButtonHandler buttonHandler;
        public UnityEngine.Animator animator;
        public TalraTia.Tech.Buttons.Shine shine;
        public bool loop;
        /// <summary>
        /// Start is public, so other scripts can call it besides Unity's own call.
        /// </summary>
        public void Start() {
        }

        private void Pressed() {
        }

        private void Released() {
        }

        private void OnDestroy() {
        }
    }

}
