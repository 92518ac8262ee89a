/*
 * Component with a bar image, a star image, a value and flags; Show and Hide switch its GameObject
 * on and off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal
{
	public class StarFillIconParent : MonoBehaviour
	{
		public Image bar;

		public Image star;

		public float value;

		public bool weLoseStars;

		private bool alreadyAnim;

		private bool isInit;

		public void Show()
		{
			gameObject.SetActive(true);
		}

		/// <summary>
		/// Deactivating the GameObject also stops this component's Update calls and any coroutines
		/// it is running.
		/// </summary>
		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
