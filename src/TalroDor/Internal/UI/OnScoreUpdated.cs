/*
 * A UnityEvent with no arguments, serializable so the inspector lists its listeners.
 */
using System;
using UnityEngine.Events;

namespace TalroDor.Internal.UI
{
    [Serializable]
    public class OnScoreUpdated : UnityEvent
    {
    }
}
