using UnityEngine;
using TalroDor.Internal;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global GlobalPlayerPrefs INT",menuName = "AA/Global Variables/Create Global GlobalPlayerPrefs INT")]
	public class GlobalPlayerPrefsInt : IGlobalValueSO
	{
		[SerializeField] private int defaultValue = default;

		public GlobalPlayerPrefsInt() { }

		/// <summary>
		/// A value kept under its key, holding defaultValue until it is set.
		/// </summary>
		public GlobalPlayerPrefsInt(string key, int defaultValue)
		{
			name = key;
			this.defaultValue = defaultValue;
		}

		/// <summary>
		/// Forgets the saved value, so the default is read again.
		/// </summary>
		public void Reset() => PlayerPrefs.DeleteKey(NAME);
		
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

		[SerializeField] private int max = int.MaxValue;

		/// <summary>
		/// The highest value it may reach.
		/// </summary>
		public int Max => max;

		/// <summary>
		/// Sets the value read while none is saved.
		/// </summary>
		public void Init(int _defaultValue) => defaultValue = _defaultValue;
	}
}
