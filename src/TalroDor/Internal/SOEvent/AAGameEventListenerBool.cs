/*
 * Relays a bool event asset to a UnityEvent: while enabled the component is registered with the
 * asset, so each Raise invokes the inspector's actions with the raised value.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerBool : IAAGameEventListener
    {
        [SerializeField]
        private protected AAGameEventBool gameEvent;
        [SerializeField]
        private protected UnityEventBool Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(bool b)
        {
            Action.Invoke(b);
        }
    }
}
