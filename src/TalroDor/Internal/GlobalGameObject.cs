/*
 * A GameObject held in an asset created from the Assets menu.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global GameObject",menuName = "AA/Global Variables/Create Global GameObject")]
	public class GlobalGameObject : IGlobalValue<GameObject>
	{
	}
}
