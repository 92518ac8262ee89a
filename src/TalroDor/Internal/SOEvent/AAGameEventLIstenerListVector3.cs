/*
 * Component that registers itself on a List<Vector3> event asset when enabled and unregisters when
 * disabled, so that event's Raise can reach it while the component is active.
 */
using TalroDor.Internal.SOEvent;
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventLIstenerListVector3 : IAAGameEventListener
    {
        [SerializeField] AAGameEventListVector3 gameEvent;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(List<Vector3> b) { }
    }
}
