/*
 * While enabled, this component is registered on a GameObject event asset and relays each raised
 * value to the serialized Action.
 */
using TalroDor.Internal.SOEvent;
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerGameObject : IAAGameEventListener
    {
        /// <summary>
        /// private protected lets subclasses in the same assembly reach these fields.
        /// </summary>
        [SerializeField] private protected AAGameEventGameObject gameEvent;
        [SerializeField] private protected UnityEventGameObject Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(GameObject b) => Action.Invoke(b);
    }
}
