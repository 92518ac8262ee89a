/*
 * Holds a list of GameObjects set in the inspector, with script execution order -5.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	/// <summary>
	/// Order -5 runs this component's Unity event methods before those of scripts left at the
	/// default order 0.
	/// </summary>
	[DefaultExecutionOrder(-5)]
	public class GameObjectsToActivateAtStart : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] toActivate;
	}
}
