/*
 * A UnityEvent taking two ints, serializable so the inspector lists its listeners.
 */
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventIntInt : UnityEvent<int, int>
    {
    }
}
