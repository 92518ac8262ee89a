/*
 * A ButtonRV whose button is made non-interactable each time it is enabled, until its Delay
 * reports completion; the completion callback is attached on enable and detached on disable.
 */
using TalraTia.Tech.Times;

namespace TalraTia.Tech.Buttons {
    public class ButtonRVDelayed : TalraTia.Tech.Buttons.ButtonRV {
        public TalraTia.Tech.Times.Delay delay;
        /// <summary>
        /// The button can be clicked once its delay has ended.
        /// </summary>
        protected void OnEnable() {
            button.interactable = false;
            delay.OnDelayCompleted += OnDelayEnded;
        }

        protected void OnDisable() {
            delay.OnDelayCompleted -= OnDelayEnded;
        }

        private void OnDelayEnded(TalraTia.Tech.Times.Timer _timer) {
            button.interactable = true;
        }

        public ButtonRVDelayed() {
        }
    }

}
