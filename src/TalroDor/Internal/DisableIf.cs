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

		/// <summary>
		/// The object turns itself off whenever it is enabled while the condition holds.
		/// </summary>
		void OnEnable()
		{
			if (condition.value)
				gameObject.SetActive(false);
		}
	}
}
