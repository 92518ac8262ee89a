/*
 * Pairs a display name with a Unity AnimationCurve in one object.
 */
using UnityEngine;

namespace Dalmevan.Utils.Ease {
	public class CurveInfo {
		public string name;
		public AnimationCurve curve;
	}
}
