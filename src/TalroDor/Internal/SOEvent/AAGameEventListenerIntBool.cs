/*
 * Listener component for an int-and-bool event asset. Unity's OnEnable and OnDisable add and
 * remove it, and OnEventRaised hands both values to the serialized Action.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerIntBool : IAAGameEventListener
    {
        [SerializeField] AAGameEventIntBool gameEvent;
        [SerializeField] UnityEventIntBool Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(int k, bool b) => Action.Invoke(k,b);
    }
}
