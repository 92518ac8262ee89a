using UnityEngine;

namespace TalroDor.Internal
{
	public class AAMonoBehaviour : MonoBehaviour
	{
		/// <summary>
		/// The transform of a UI element.
		/// </summary>
		public RectTransform rectTransform => transform as RectTransform;
	}
}
