/*
 * Property attribute that carries float limits and two display flags; all of them start at zero or
 * false.
 */
using UnityEngine;

namespace Dalmevan.Meta.Utils
{
	public class MinMaxAttribute : PropertyAttribute
	{
		public float maxLimit;
		public float minLimit;

		public bool showDebugValues;
		public bool showEditRange;
	}
}
