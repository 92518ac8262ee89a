using UnityEngine;

namespace TalroDor.Internal
{
	public class DisableIf : MonoBehaviour
	{
		/// <summary>
		/// Private but serialized, so it is assigned in the Inspector.
		/// </summary>
		[SerializeField]
		private GlobalBool condition;
	}
}
