/*
 * Forwards each of four public calls to its own UnityEvent, so whatever triggers a call, for
 * example an animation event naming the method, reaches the listeners wired in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TalraTia.Tech.FreeChest
{
    public class AnimationEventTrigger : MonoBehaviour
    {
        public UnityEvent animationCompleteEvent;
        public UnityEvent entryHapticEvent;
        public UnityEvent idleHapticEvent;
        public UnityEvent openHapticEvent;

        public void AnimationTriggered()
        {
            // Listeners run in the order the inspector lists them.
            animationCompleteEvent.Invoke();
        }
        
        public void EntryHapticTriggered()
        {
            entryHapticEvent.Invoke();
        }
        
        public void IdleHapticTriggered()
        {
            idleHapticEvent.Invoke();
        }

        public void OpenHapticTriggered()
        {
            openHapticEvent.Invoke();
        }
    }
}
