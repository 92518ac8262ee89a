/*
 * A string list held in an asset, created from the Assets Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global LIST<STRING>",menuName = "AA/Global Variables/Create Global LIST<STRING>")]
	public class GlobalListString : IGlobalValue<List<string>>
	{
	}
}
