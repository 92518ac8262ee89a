using UnityEngine;

namespace TalroDor.Internal
{
	/// <summary>
	/// One ammo icon of the munition panel.
	/// </summary>
	public class MunitionItem : MonoBehaviour
	{
	}
}
