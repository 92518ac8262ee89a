/*
 * Bridges a GameObject-and-bool event asset to the serialized Action. Registration follows the
 * component's enable state, and each raise is forwarded with both values in order.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerGameObjectBool : IAAGameEventListener
    {
        [SerializeField] AAGameEventGameObjectBool gameEvent;
        [SerializeField] UnityEventGameObjectBool Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(GameObject k, bool b) => Action.Invoke(k, b);
    }
}
