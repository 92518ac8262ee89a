/*
 * A UnityEvent taking a GameObject, serializable so the inspector lists its listeners.
 */
using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventGameObject : UnityEvent<GameObject>
    {
    }
}
