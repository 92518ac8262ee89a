/*
 * Listener component for the Skin event asset. It registers on enable, unregisters on disable, and
 * passes each raised Skin object on to the serialized Action.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;
using TalraTia.Tech.Items;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerSkin : IAAGameEventListener
    {
        [SerializeField] AAGameEventSkin gameEvent;
        [SerializeField] UnityEventSkin Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(Skin b) => Action.Invoke(b);
    }
}
