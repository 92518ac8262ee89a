using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Parent of the level markers; the marker whose sibling index is levelSelected is shown
    /// activated.
    /// </summary>
    public class GridProgression : MonoBehaviour
    {
        public int levelSelected;
    }
}
