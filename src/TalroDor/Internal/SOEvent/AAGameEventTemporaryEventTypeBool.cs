/*
 * Event asset that pairs a TemporaryEventType with a bool. Raise passes both, unchanged and in
 * that order, to each registered listener in reverse list order.
 */
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event TemporaryEventType bool", menuName = "AA/Create Event SO/Game Event TemporaryEventType bool")]
    public class AAGameEventTemporaryEventTypeBool : IAAGameEvent<AAGameEventListenerTemporaryEventTypeBool>
    {
        public void Raise(TalroDor.DalmevanTune.TemporaryEventType k, bool b)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(k, b);
        }
    }
}
