/*
 * Generic listener that hooks the event asset's Action delegate, not a listener list, and forwards
 * each value to a UnityEvent.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerT<T, EventT, ActionT> : IAAGameEventListener where EventT : AAGameEventT<T> where ActionT : UnityEvent<T>
    {
        public EventT gameEvent;
        public ActionT Action;

        private void OnEnable()
        {
            gameEvent.Action += ActionCalled;
        }

        private void OnDisable()
        {
            // A fresh delegate on the same method and target equals the one added, so this removes
            // it.
            gameEvent.Action -= ActionCalled;
        }

        void ActionCalled(T value) => Action.Invoke(value);
    }
}
