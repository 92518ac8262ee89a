/*
 * Float asset kept in PlayerPrefs under its type name followed by its asset name; a key never
 * saved reads as 0.
 */
using UnityEngine;
using TalroDor.Internal;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global GlobalPlayerPrefs Float",menuName = "AA/Global Variables/Create Global GlobalPlayerPrefs Float")]
	public class GlobalPlayerPrefsFloat : IGlobalValueSO
	{

		public float value
		{
			get => 	PlayerPrefs.GetFloat( NAME );
			set	=>	PlayerPrefs.SetFloat( NAME,  value );
		}

		string NAME { 
			get => GetType().ToString() + name;
		}
	}
}
