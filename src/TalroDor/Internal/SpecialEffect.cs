/*
 * Component that holds a GlobalBool named isOldDevice, set in the inspector.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	public class SpecialEffect : MonoBehaviour
	{
		[SerializeField]
		private GlobalBool isOldDevice;
	}
}
