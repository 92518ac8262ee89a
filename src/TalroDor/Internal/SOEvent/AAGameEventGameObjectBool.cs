/*
 * Event asset that passes a GameObject and a bool to the listener components registered on it.
 */
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event GameObject bool", menuName = "AA/Create Event SO/Game Event GameObject bool")]
    public class AAGameEventGameObjectBool : IAAGameEvent<AAGameEventListenerGameObjectBool>
    {
        public void Raise(GameObject k, bool b)
        {
            // Counting down means a removal at or after index i leaves the lower entries, still to
            // be visited, at the same indexes.
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(k,b);
        }
    }
}
