/*
 * A float list held in an asset, created from the Assets Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global LIST<FLOAT>",menuName = "AA/Global Variables/Create Global LIST<FLOAT>")]
	public class GlobalListFloat : IGlobalValue<List<float>>
	{
	}
}
