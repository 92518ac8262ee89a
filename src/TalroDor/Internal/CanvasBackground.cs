using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The canvas behind the level.
    /// </summary>
    public class CanvasBackground : MonoBehaviour
    {
    }
}
