/*
 * Mirrors the handler's pointer down and up on an Animator and a shine object, and hands the
 * inspector's loop flag to the Animator once when the component starts.
 */
namespace TalraTia.Tech.Buttons {
    public class ButtonAnimation : UnityEngine.MonoBehaviour {
        public TalraTia.Tech.Buttons.ButtonHandler buttonHandler;
        public UnityEngine.Animator animator;
        public TalraTia.Tech.Buttons.Shine shine;
        public bool loop;
        public void Start() {
            buttonHandler.OnDown += Pressed;
            buttonHandler.OnUp += Released;
            // Set only here, so later changes to loop never reach the Animator.
            animator.SetBool("Loop", loop);
        }

        /// <summary>
        /// Held, the button plays its pressed animation and its shine goes.
        /// </summary>
        private void Pressed() {
            animator.SetBool("Pressed", true);
            shine.gameObject.SetActive(false);
        }

        private void Released() {
            animator.SetBool("Pressed", false);
            shine.gameObject.SetActive(true);
        }

        private void OnDestroy() {
            // Removes the callbacks added in Start so the handler keeps none pointing into a
            // destroyed component.
            buttonHandler.OnDown -= Pressed;
            buttonHandler.OnUp -= Released;
        }
    }

}
