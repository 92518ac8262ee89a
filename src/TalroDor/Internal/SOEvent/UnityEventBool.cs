/*
 * A UnityEvent taking a bool, serializable so the inspector lists its listeners.
 */
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventBool : UnityEvent<bool>
    {
    }
}
