using UnityEngine;

namespace TalroDor.Internal.SOEvent
{
    /// <summary>
    /// Base of the components that answer an event asset: each registers on its asset while it is
    /// enabled.
    /// </summary>
    public class IAAGameEventListener : MonoBehaviour
    {
    }
}
