/*
 * A UnityEvent taking an int and a bool, serializable for the inspector.
 */
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventIntBool : UnityEvent<int, bool>
    {
    }
}
