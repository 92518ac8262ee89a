/*
 * Listener component for the event asset that carries a TemporaryEventType and a bool. Enabling
 * registers it, disabling unregisters it, and each raise forwards both values to the serialized
 * Action.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerTemporaryEventTypeBool : IAAGameEventListener
    {
        [SerializeField] AAGameEventTemporaryEventTypeBool gameEvent;
        [SerializeField] UnityEventTemporaryEventTypeBool Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(TalroDor.DalmevanTune.TemporaryEventType k, bool b) => Action.Invoke(k, b);
    }
}
