/*
 * A color list held in an asset, created from the Assets Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global LIST<COLOR>",menuName = "AA/Global Variables/Create Global LIST<COLOR>")]
	public class GlobalListColor : IGlobalValue<List<Color>>
	{
	}
}
