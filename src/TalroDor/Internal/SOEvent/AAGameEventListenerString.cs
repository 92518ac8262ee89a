/*
 * Listener component for the string event asset. While enabled, it receives each raised string and
 * passes it unchanged to the serialized Action.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerString : IAAGameEventListener
    {
        [SerializeField] AAGameEventString gameEvent;
        [SerializeField] UnityEventString Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(string b) => Action.Invoke(b);
    }
}
