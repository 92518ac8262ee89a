using TalraTia.Tech.Times;

namespace TalraTia.Tech.Buttons {
    public class ButtonRVDelayed : TalraTia.Tech.Buttons.ButtonRV {
        public TalraTia.Tech.Times.Delay delay;
        protected void OnEnable() {
        }

        protected void OnDisable() {
        }

        private void OnDelayEnded(TalraTia.Tech.Times.Timer _timer) {
        }

        /// <summary>
        /// Unity creates MonoBehaviours itself; do not construct this with new.
        /// </summary>
        public ButtonRVDelayed() {
        }
    }

}
