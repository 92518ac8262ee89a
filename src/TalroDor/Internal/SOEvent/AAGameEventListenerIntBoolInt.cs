/*
 * Listener component for the int, bool, int event asset that relays the three values in the same
 * order to the serialized Action while the component is enabled.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerIntBoolInt : IAAGameEventListener
    {
        [SerializeField] AAGameEventIntBoolInt gameEvent;
        [SerializeField] UnityEventIntBoolInt Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(int j, bool b, int k) => Action.Invoke(j,b,k);
    }
}
