/*
 * Event asset that hands one Skin to every registered listener, calling them from the last list
 * entry back to the first.
 */
using UnityEngine;
using UnityEngine.Events;
using TalraTia.Tech.Items;

namespace TalroDor.Internal.SOEvent
{
    [CreateAssetMenu(fileName = "Game Event Skin", menuName = "AA/Create Event SO/Game Event Skin")]
    public class AAGameEventSkin : IAAGameEvent<AAGameEventListenerSkin>
    {
        public void Raise(Skin b)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(b);
        }
    }
}
