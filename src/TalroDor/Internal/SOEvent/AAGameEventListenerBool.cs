using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    /// <summary>
    /// Component that links one AAGameEventBool asset to a UnityEventBool response set in the
    /// inspector.
    /// </summary>
    public class AAGameEventListenerBool : IAAGameEventListener
    {
        [SerializeField]
        private protected AAGameEventBool gameEvent;
        [SerializeField]
        private protected UnityEventBool Action;

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        public void OnEventRaised(bool b)
        {
        }
    }
}
