/*
 * Event asset that calls each registered listener with an int and a bool, walking the list from
 * its last entry to its first.
 */
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event int bool", menuName = "AA/Create Event SO/Game Event int bool")]
    public class AAGameEventIntBool : IAAGameEvent<AAGameEventListenerIntBool>
    {
        public void Raise(int k, bool b)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(k,b);
        }
    }
}
