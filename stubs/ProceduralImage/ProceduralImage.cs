// Stand-in for the Procedural UI Image package (UnityEngine.UI.ProceduralImage): an Image with
// rounded corners whose radii come from the modifier beside it. Nothing is drawn; the corners are
// the modifier's CalculateRadius of the image's rect.
using System;

namespace UnityEngine.UI.ProceduralImage
{
    public class ProceduralImage : Image
    {
    }

    [DisallowMultipleComponent]
    public abstract class ProceduralImageModifier : MonoBehaviour
    {
        /// <summary>The four corner radii of an image of that rect.</summary>
        public abstract Vector4 CalculateRadius(Rect imageRect);
    }

    /// <summary>The name of a modifier in the editor's list.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ModifierIDAttribute : Attribute
    {
        public ModifierIDAttribute(string name) { }
    }
}
