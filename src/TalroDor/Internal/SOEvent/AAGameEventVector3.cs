/*
 * Event asset that hands one Vector3 to each registered listener, visiting the listener list from
 * its end to its start.
 */
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event Vector3", menuName = "AA/Create Event SO/Game Event Vector3")]
    public class AAGameEventVector3 : IAAGameEvent<AAGameEventListenerVector3>
    {
        public void Raise(Vector3 b)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(b);
        }
    }
}
