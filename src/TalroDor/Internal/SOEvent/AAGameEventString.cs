/*
 * Event asset that sends one string to each listener component registered on it, going through the
 * list in reverse.
 */
using System;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event String", menuName = "AA/Create Event SO/Game Event String")]
    public class AAGameEventString : IAAGameEvent<AAGameEventListenerString>
    {
        public void Raise(string b)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(b);
        }
    }
}
