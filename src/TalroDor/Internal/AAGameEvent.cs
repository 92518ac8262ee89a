using UnityEngine;
using System;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    /// <summary>
    /// A one-argument event kept as an asset. Listeners live only in the private delegate field,
    /// which Unity does not serialize, so they are never saved with the asset.
    /// </summary>
    public class AAGameEventT<T> : ScriptableObject
    {
        /// <summary>
        /// The list of listeners that this event will notify if it is raised.
        /// </summary>
        private Action<T> m_OnEvent;

        public event Action<T> Action
        {
            add
            {
                m_OnEvent += value;
            }

            remove
            {
                m_OnEvent -= value;
            }
        }

        public void Raise(T value)
        {
            // Raising with no listeners does nothing. Listeners run in the order they subscribed,
            // and an exception stops the rest.
            m_OnEvent?.Invoke(value);
        }
    }

    public class AAGameEventT0T1<T0, T1> : ScriptableObject
    {
        /// <summary>
        /// The list of listeners that this event will notify if it is raised.
        /// </summary>
        private Action<T0, T1> m_OnEvent;

        public event Action<T0, T1> Action
        {
            add
            {
                m_OnEvent += value;
            }

            remove
            {
                m_OnEvent -= value;
            }
        }

        public void Raise(T0 t0, T1 t1)
        {
            m_OnEvent?.Invoke(t0, t1);
        }
    }

    [CreateAssetMenu(fileName = "New Game Event", menuName = "AA/Create Event SO/Game Event T")]
    public class AAGameEventT0T1T2<T0, T1, T2> : ScriptableObject
    {
        /// <summary>
        /// The list of listeners that this event will notify if it is raised.
        /// </summary>
        private Action<T0, T1, T2> m_OnEvent;

        public event Action<T0, T1, T2> Action
        {
            add
            {
                m_OnEvent += value;
            }

            remove
            {
                m_OnEvent -= value;
            }
        }

        public void Raise(T0 t0, T1 t1, T2 t2)
        {
            m_OnEvent?.Invoke(t0, t1, t2);
        }
    }

    /// <summary>
    /// Subtype so the start-button event gets its own asset type.
    /// </summary>
    public class AAGameEvent_OnClickedStartButton : AAGameEvent { }
}
