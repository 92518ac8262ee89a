using UnityEngine;

namespace TalroDor.Internal
{
	/// <summary>
	/// Menu entry for creating list-of-string instances as project assets.
	/// </summary>
	[CreateAssetMenu(fileName = "new Global GlobalPlayerPrefs LIST<STRING>", menuName = "AA/Global Variables/Create Global GlobalPlayerPrefs  LIST<STRING>")]
	public class GlobalPlayerPrefsListString : IGlobalValueSO
	{
	}
}
