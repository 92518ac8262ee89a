/*
 * Declares an asset type with no members of its own, created from the editor's Create menu.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global GlobalPlayerPrefs LIST<INT>", menuName = "AA/Global Variables/Create Global GlobalPlayerPrefs LIST<INT>")]
	public class GlobalPlayerPrefsListInt : IGlobalValueSO
	{
	}
}
