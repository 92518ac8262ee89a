using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// The view of the upgrade panel.
    /// </summary>
    public class IncrementalPanelView : MonoBehaviour
    {
    }
}
