// Stand-in for the UI Shapes package (ThisOtherThing.UI.Shapes): an arc graphic holds its radius,
// thickness, span and colour; Rebuild keeps the span in order. Nothing is drawn.
namespace ThisOtherThing.UI.Shapes
{
    public class Arc : UnityEngine.UI.MaskableGraphic
    {
        public float Radius, Thickness, Begin, End;

        public UnityEngine.Color Color { get => color; set => color = value; }

        public void Rebuild()
        {
            if (End < Begin)
                (Begin, End) = (End, Begin);
        }
    }
}

namespace ThisOtherThing.UI
{
    public static class ShapeUtils
    {
        /// <summary>The colour of a 0xRRGGBB value.</summary>
        public static UnityEngine.Color ColorFromRGB(int rgb) =>
            new UnityEngine.Color(((rgb >> 16) & 0xff) / 255f, ((rgb >> 8) & 0xff) / 255f, (rgb & 0xff) / 255f);
    }
}
