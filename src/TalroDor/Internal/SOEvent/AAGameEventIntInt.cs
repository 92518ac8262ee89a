using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event int int", menuName = "AA/Create Event SO/Game Event int int")]
    public class AAGameEventIntInt : IAAGameEvent<AAGameEventListenerIntInt>
    {
        public void Raise(int k, int l)
        {
            // k and l are forwarded in this order through to the UnityEvent arguments.
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(k, l);
        }
    }
}
