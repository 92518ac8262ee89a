/*
 * A UnityEvent taking a TemporaryEventType and a bool, serializable for the inspector.
 */
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventTemporaryEventTypeBool : UnityEvent<TalroDor.DalmevanTune.TemporaryEventType, bool>
    {
    }
}
