/*
 * Forwards each raised float of its event asset to the inspector's UnityEvent, registering on
 * enable and unregistering on disable so a disabled component gets no calls.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerFloat : IAAGameEventListener
    {
        [SerializeField]
        private AAGameEventFloat gameEvent;
        [SerializeField]
        private UnityEventFloat Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(float j)
        {
            Action.Invoke(j);
        }
    }
}
