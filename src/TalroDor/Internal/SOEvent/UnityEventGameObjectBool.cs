/*
 * A UnityEvent taking a GameObject and a bool, serializable for the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventGameObjectBool : UnityEvent<GameObject, bool>
    {
    }
}
