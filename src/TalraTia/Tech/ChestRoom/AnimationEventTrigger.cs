/*
 * Lets an animation event call AnimationTriggered, which invokes whatever listeners the UnityEvent
 * holds.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TalraTia.Tech.ChestRoom
{
    public class AnimationEventTrigger : MonoBehaviour
    {
        public UnityEvent triggeredEvent;

        public void AnimationTriggered()
        {
            triggeredEvent.Invoke();
        }
    }
}
