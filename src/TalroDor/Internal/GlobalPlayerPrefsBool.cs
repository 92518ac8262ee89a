using UnityEngine;
using TalroDor.Internal;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global GlobalPlayerPrefs Bool",menuName = "AA/Global Variables/Create Global GlobalPlayerPrefs Bool")]
	public class GlobalPlayerPrefsBool : IGlobalValueSO
	{
		[SerializeField] private bool defaultValue = default;
		
		/// <summary>
		/// Writes the saved value, not defaultValue, and flushes PlayerPrefs to disk.
		/// </summary>
		public void ChangeDefaultValue(bool _default)
		{
			PlayerPrefs.SetInt( NAME, (_default == true  ? 1 : 0) );
			PlayerPrefs.Save();
		}

		public bool value
		{
			// Stored as 1 or 0, and any other stored int reads false. With no key, defaultValue is
			// used.
			get => 	PlayerPrefs.HasKey(NAME) ? PlayerPrefs.GetInt( NAME, (defaultValue == true ? 1 : 0) ) == 1 : defaultValue;
			set	=>	PlayerPrefs.SetInt( NAME,  value==true ? 1 : 0 );
		}

		/// <summary>
		/// For an asset named "Sound" the key is "TalroDor.Internal.GlobalPlayerPrefsBoolSound".
		/// Renaming the asset or type loses the saved value.
		/// </summary>
		string NAME { 
			get => GetType().ToString() + name;
		}
	}
}
