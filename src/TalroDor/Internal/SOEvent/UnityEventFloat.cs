/*
 * A UnityEvent taking a float, serializable so the inspector lists its listeners.
 */
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventFloat : UnityEvent<float>
    {
    }
}
