using UnityEngine;
using TalroDor.Internal;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global GlobalPlayerPrefs INT",menuName = "AA/Global Variables/Create Global GlobalPlayerPrefs INT")]
	public class GlobalPlayerPrefsInt : IGlobalValueSO
	{
		[SerializeField] private int defaultValue = default;
		
		/// <summary>
		/// Writes the saved value, not the defaultValue field, and does not call Save.
		/// </summary>
		public void SetDefaultValue(int _value) => PlayerPrefs.SetInt(NAME, _value);

		public int value
		{
			// defaultValue is used only while no key exists.
			get => 	PlayerPrefs.HasKey(NAME) ? PlayerPrefs.GetInt( NAME, defaultValue ) : defaultValue;
			set	=>	PlayerPrefs.SetInt( NAME,  value );
		}

		string NAME { 
			get => GetType().ToString() + name;
		}
	}
}
