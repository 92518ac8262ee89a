/*
 * A UnityEvent taking a Skin, serializable so the inspector lists its listeners.
 */
using TalraTia.Tech.Items;
using UnityEngine.Events;

namespace TalroDor.Internal.SOEvent
{
    [System.Serializable]
    public class UnityEventSkin : UnityEvent<Skin>
    {
    }
}
