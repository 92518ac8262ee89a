using System.Collections.Generic;

namespace TalraTia.Tech.Buttons {
    public class ButtonHub : UnityEngine.MonoBehaviour {
        public System.Collections.Generic.List<TalraTia.Tech.Buttons.State> states;
        /// <summary>
        /// curState is private and not serialized, so Unity never saves it between sessions.
        /// </summary>
        private TalraTia.Tech.Buttons.State curState;
        public void ShowRandom() {
        }

        public void Show(string stateName) {
        }

        public void Hide() {
        }

        /// <summary>
        /// Callers get null, not an empty list, so check before iterating.
        /// </summary>
        public System.Collections.Generic.List<TalraTia.Tech.Buttons.ButtonHandler> GetCurrentStateButtons() {
            return null;
        }
    }

    /// <summary>
    /// Serializable so each State's name and buttons can be edited inside ButtonHub's list.
    /// </summary>
    [System.Serializable]
    public class State {
        public string name;
        public System.Collections.Generic.List<TalraTia.Tech.Buttons.ButtonHandler> buttonHandlers;
        public void Show() {
        }

        public void Hide() {
        }
    }

}
