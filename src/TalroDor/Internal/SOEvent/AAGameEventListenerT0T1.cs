/*
 * Two-argument form of the generic listener. While enabled, ActionCalled is attached to the event
 * asset's Action delegate and passes both values, in order, to a UnityEvent<T0, T1>.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerT0T1<T0, T1, EventT, ActionT> : IAAGameEventListener where EventT : AAGameEventT0T1<T0, T1> where ActionT : UnityEvent<T0, T1>
    {
        [SerializeField] EventT gameEvent;
        [SerializeField] ActionT Action;

        private void OnEnable()
        {
            gameEvent.Action += ActionCalled;
        }

        private void OnDisable()
        {
            gameEvent.Action -= ActionCalled;
        }

        void ActionCalled(T0 t0, T1 t1) => Action.Invoke(t0, t1);
    }
}
