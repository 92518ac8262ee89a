/*
 * Scriptable-object events that components subscribe to: each listener registers itself once in
 * the asset's list, and Raise walks that list from the end, passing its int, bool, float or
 * GameObject argument, or none, to every listener's OnEventRaised. The generic base holds the list
 * and registration, and each derived asset only adds its typed Raise.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    public class IAAGameEvent<T> : ScriptableObject where T : IAAGameEventListener
    {
        [System.NonSerialized]
        private protected bool firstTime = true;
        [SerializeField]
        private protected readonly List<T> eventListeners = new List<T>();
        [System.NonSerialized]
        private protected int count = 0;
        
        [SerializeField]
        TextDescription _textDescription;
        
        /// <summary>
        /// The newest listener goes first, so Raise, which counts down, calls listeners in the order
        /// they registered.
        /// </summary>
        public void RegisterListener(T listener)
        {
            // Duplicate registration is ignored, so a listener enabled twice is still called once
            // per Raise.
            if (!eventListeners.Contains(listener))
                eventListeners.Insert(0, listener);
        }

        public void UnregisterListener(T listener)
        {
            // Removing a listener that is not registered does nothing.
            eventListeners.Remove(listener);
        }

    }

    /// <summary>
    /// An event with no payload.
    /// </summary>
    [CreateAssetMenu(menuName = "AA/Create Event SO/Game Event", fileName = "Game Event")]
    public class AAGameEvent : IAAGameEvent<AAGameEventListener>
    {
        public void Raise()
        {
            // Counting down means a listener that unregisters itself during its call doesn't make
            // the loop skip the next listener.
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised();
        }
    }

    [CreateAssetMenu(menuName = "AA/Create Event SO/Game Event int", fileName = "Game Event int")]
    public class AAGameEventInt : IAAGameEvent<AAGameEventListenerInt>
    {
        public void Raise(int j)
        {
            // Same countdown as the payload-free Raise; the int goes unchanged to each listener.
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(j);
        }
    }

    [CreateAssetMenu(menuName = "AA/Create Event SO/Game Event bool", fileName = "Game Event bool")]
    public class AAGameEventBool : IAAGameEvent<AAGameEventListenerBool>
    {
        public void Raise(bool b)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(b);
        }
    }

    [CreateAssetMenu(menuName = "AA/Create Event SO/Game Event float", fileName = "Game Event float")]
    public class AAGameEventFloat : IAAGameEvent<AAGameEventListenerFloat>
    {
        public void Raise(float j)
        {
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(j);
        }
    }

    [CreateAssetMenu(menuName = "AA/Create Event SO/Game Event GameObject", fileName = "Game Event GameObject")]
    public class AAGameEventGameObject : IAAGameEvent<AAGameEventListenerGameObject>
    {
        public void Raise(GameObject b)
        {
            // A null GameObject is passed through as is.
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(b);
        }
    }
}
