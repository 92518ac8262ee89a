/*
 * Event asset that carries two ints to its listener components. Its extra code callbacks are told
 * only that the event fired, not the values.
 */
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event int int", menuName = "AA/Create Event SO/Game Event int int")]
    public class AAGameEventIntInt : IAAGameEvent<AAGameEventListenerIntInt>
    {
        /// <summary>
        /// Code listeners that take no arguments; Raise calls them after the listener components.
        /// </summary>
        [System.NonSerialized]
        private System.Action actions;

        /// <summary>
        /// An action added twice runs twice per Raise, and removing one that was never added leaves
        /// the callbacks unchanged.
        /// </summary>
        public void AddListener(System.Action action) => actions += action;

        public void RemoveListener(System.Action action) => actions -= action;

        public void Raise(int k, int l)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(k, l);
            // The null check covers the case where no callback was ever added or all of them were
            // removed again.
            actions?.Invoke();
        }
    }
}
