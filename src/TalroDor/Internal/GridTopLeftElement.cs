using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// An element of the button grid in the menu's top-left corner, such as the no-ads and the GDPR
    /// buttons.
    /// </summary>
    public class GridTopLeftElement : MonoBehaviour
    {
    }
}
