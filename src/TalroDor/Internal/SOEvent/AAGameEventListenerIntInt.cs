/*
 * Listener component that joins the two-int event asset's listener list while enabled and hands
 * both ints to the serialized Action each time the event is raised.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerIntInt : IAAGameEventListener
    {
        [SerializeField] AAGameEventIntInt gameEvent;
        [SerializeField] UnityEventIntInt Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(int k, int l) => Action.Invoke(k,l);
    }
}
