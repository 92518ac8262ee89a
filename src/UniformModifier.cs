using UnityEngine;

using UnityEngine.UI.ProceduralImage;

/// <summary>
/// A ProceduralImage modifier which uses one radius value for all corners.
/// </summary>
[ModifierID (
	name: "Uniform"
	)]
public class UniformModifier : ProceduralImageModifier {

	/// <summary>
	/// Sets the radius.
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


	public override Vector4 CalculateRadius (Rect imageRect) {
		// A NaN radius gives all-zero corners.
		if (float.IsNaN(radius))
		{
			return new Vector4(0, 0, 0, 0);
		}

		Vector4 maxRadii = Vector4.one;
		Vector2 radiusRaw = new Vector2 (radius, radius);
		Vector4 radii = Vector4.one;
		radii.x = radii.y = radii.z = radii.w = radiusRaw.x;

		float min = Mathf.Min (imageRect.width, imageRect.height);
		// Each corner is the radius, kept between 0 and 1 by maxRadii, times the shorter side.
		return Vector4.Max (Vector4.zero, Vector4.Min (maxRadii, radii) * min);
	}
		
}
