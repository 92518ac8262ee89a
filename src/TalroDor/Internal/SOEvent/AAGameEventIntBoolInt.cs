/*
 * Event asset that forwards two ints and a bool to its listeners, keeping the argument order j, b,
 * k through to each OnEventRaised call.
 */
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event int bool int", menuName = "AA/Create Event SO/Game Event int bool int")]
    public class AAGameEventIntBoolInt : IAAGameEvent<AAGameEventListenerIntBoolInt>
    {
        public void Raise(int j, bool b, int k)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(j, b, k);
        }
    }
}
