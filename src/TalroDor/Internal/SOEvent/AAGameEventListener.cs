using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    /// <summary>
    /// Component that links one AAGameEvent asset to a UnityEvent response set in the inspector.
    /// </summary>
    public class AAGameEventListener : IAAGameEventListener
    {
        [SerializeField] AAGameEvent gameEvent;
        [SerializeField] UnityEvent Action;

        private void OnEnable()
        {
            gameEvent.RegisterListener(this);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(this);
        }

        public void OnEventRaised() => Action.Invoke();
    }
}
