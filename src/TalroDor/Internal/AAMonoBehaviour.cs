using UnityEngine;

namespace TalroDor.Internal
{
	public class AAMonoBehaviour : MonoBehaviour
	{
		/// <summary>
		/// Hides the inherited transform property; access through this type gets the serialized
		/// field.
		/// </summary>
		[SerializeField]
		public Transform transform;
	}
}
