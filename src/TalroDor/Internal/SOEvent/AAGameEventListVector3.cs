/*
 * Event asset that passes one List<Vector3> to each registered listener. Every listener receives
 * the same list reference, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event List<Vector3>", menuName = "AA/Create Event SO/Game Event List<Vector3>")]
    public class AAGameEventListVector3 : IAAGameEvent<AAGameEventLIstenerListVector3>
    {
        public void Raise(List<Vector3> b)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(b);
        }
    }
}
