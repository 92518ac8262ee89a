/*
 * Forwards each int raised by the linked event asset to the serialized Action, registering in
 * OnEnable and unregistering in OnDisable so the two calls stay paired.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerInt : IAAGameEventListener
    {
        [SerializeField] AAGameEventInt gameEvent;
        [SerializeField] UnityEventInt Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(int j) => Action.Invoke(j);
    }
}
