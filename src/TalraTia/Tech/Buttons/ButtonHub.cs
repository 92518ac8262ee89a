/*
 * Groups button handlers into named states and switches between them: Show deactivates the current
 * state's buttons, looks up the named state and activates its buttons, and ShowRandom picks a
 * state by index.
 */
using System.Collections.Generic;

namespace TalraTia.Tech.Buttons {
    public class ButtonHub : UnityEngine.MonoBehaviour {
        public System.Collections.Generic.List<TalraTia.Tech.Buttons.State> states;
        private TalraTia.Tech.Buttons.State curState;
        public void ShowRandom() {
            // Integer Range excludes its maximum, so the index runs from 0 to Count - 1.
            Show(states[UnityEngine.Random.Range(0, states.Count)].name);
        }

        /// <summary>
        /// Shows the buttons of the state so named, in place of the current state's.
        /// </summary>
        public void Show(string stateName) {
            Hide();
            // Find returns the first state with that name, or null when none matches, in which
            // case nothing is shown and no state is current.
            curState = states.Find(_state => _state.name == stateName);
            curState?.Show();
        }

        public void Hide() {
            curState?.Hide();
            curState = null;
        }

        public System.Collections.Generic.List<TalraTia.Tech.Buttons.ButtonHandler> GetCurrentStateButtons() {
            // Null while no state is shown.
            return curState?.buttonHandlers;
        }
    }

    [System.Serializable]
    public class State {
        public string name;
        public System.Collections.Generic.List<TalraTia.Tech.Buttons.ButtonHandler> buttonHandlers;
        public void Show() {
            buttonHandlers.ForEach(_button => _button.gameObject.SetActive(true));
        }

        public void Hide() {
            buttonHandlers.ForEach(_button => _button.gameObject.SetActive(false));
        }
    }

}
