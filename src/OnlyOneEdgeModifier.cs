using UnityEngine;

using UnityEngine.UI.ProceduralImage;

/// <summary>
/// A ProceduralImage modifier which uses a radius value for one side / edge.
/// </summary>
[ModifierID (
	name: "Only One Edge"
	)]
public class OnlyOneEdgeModifier : ProceduralImageModifier {

	public enum ProceduralImageEdge {
		Top,
		Bottom,
		Left,
		Right
	}

	/// <summary>
	/// Sets the Radius of the selected edge/side.
	/// </summary>
	public float Radius {
		get {
			return radius;
		}
		set {
			radius = value;
		}
	}
	[SerializeField] private float radius;

	/// <summary>
	/// The side the Radius belongs to.
	/// </summary>
	public ProceduralImageEdge Side {
		get {
			return side;
		}
		set {
			side = value;
		}
	}

	[SerializeField] private ProceduralImageEdge side;

	/// <summary>
	/// A NaN radius gives all-zero corners instead of passing NaN on to the mesh.
	/// </summary>
	public override Vector4 CalculateRadius (Rect imageRect) {
		if (float.IsNaN(radius))
		{
			return new Vector4(0, 0, 0, 0);
		}
		
		// Adjust the radius to be proportional when using a non-uniform image size.
		float radiusFactor = Mathf.Min (imageRect.width, imageRect.height);
		// Scales radii toward the shorter side, e.g. a 200x100 rect gives a factor of 100 and an
		// adjust of (0.5, 1).
		Vector2 radiusAdjust = new Vector2 (radiusFactor / imageRect.width, radiusFactor / imageRect.height);

		Vector2 radiusRaw = new Vector2 (radius, radius);
		// Corners not chosen by the side keep the value 1, not 0.
		Vector4 radii = Vector4.one;
		switch (side) {
		case ProceduralImageEdge.Top:
			radii.x = radii.w = radiusRaw.x;
			break;
		case ProceduralImageEdge.Bottom:
			radii.y = radii.z = radiusRaw.x;
			break;
		case ProceduralImageEdge.Left:
			radii.x = radii.y = radiusRaw.y;
			break;
		case ProceduralImageEdge.Right:
			radii.z = radii.w = radiusRaw.y;
			break;
				}
		radii.Scale (new Vector4 (radiusAdjust.x, radiusAdjust.y, radiusAdjust.x, radiusAdjust.y));

		// Negative radii are clamped to zero.
		return Vector4.Max (Vector4.zero, radii);
	}

}
