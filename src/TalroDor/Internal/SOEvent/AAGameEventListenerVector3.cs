/*
 * Component that stays registered on a Vector3 event asset while enabled, so the asset's Raise
 * calls its OnEventRaised with each raised vector.
 */
using TalroDor.Internal.SOEvent;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class AAGameEventListenerVector3 : IAAGameEventListener
    {
        [SerializeField] AAGameEventVector3 gameEvent;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised(Vector3 b) { }
    }
}
