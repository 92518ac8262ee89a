using System.Collections.Generic;
using UnityEngine;
using TalroDor.Internal;

namespace TalroDor.Internal
{
	/// <summary>
	/// A shared bool asset whose state is in the inherited value field. The list holds other
	/// GlobalBool assets.
	/// </summary>
	[CreateAssetMenu(fileName = "new Global Bool",menuName = "AA/Global Variables/Create Global Bool")]
	public class GlobalBool : IGlobalValue<bool> 
	{
		[SerializeField]public bool useList;
		[SerializeField]	public List<GlobalBool> list;

		public static implicit operator bool(GlobalBool d) => d.value;

		[System.NonSerialized] private System.Action<bool> onChanged;

		/// <summary>
		/// Calls back each time the value changes, or only when it changes to the given value; a
		/// callback whose object is destroyed is no longer called.
		/// </summary>
		public void AddNotifyChanged(System.Action callback) => onChanged += b => Notify(callback);

		public void AddNotifyChanged(System.Action callback, bool to) => onChanged += b => { if (b == to) Notify(callback); };

		static void Notify(System.Action callback)
		{
			if (!(callback.Target is Object target) || target != null)
				callback();
		}

		public GlobalBool() { }

		/// <summary>
		/// A bool holding value; with a key, it is named by its key in the remote settings and
		/// value is its default.
		/// </summary>
		public GlobalBool(bool value) : base(value) { }

		public GlobalBool(string key, bool defaultValue) : base(key, defaultValue) { }

		/// <summary>
		/// Keys of bools kept in PlayerPrefs rather than in an asset.
		/// </summary>
		public const string TUTO = "TUTO";
		public const string FILL_UI_TUTO = "FILL_UI_TUTO";

		public static bool GetBoolValueForKey(string key)
		{
			return PlayerPrefs.GetInt(key, 0) == 1;
		}

		public static void SetBoolValueForKey(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		/// <summary>
		/// Keeps the value in PlayerPrefs under the asset's name.
		/// </summary>
		public void SaveValue() => SetBoolValueForKey(name, value);
		
		public bool UseList()
		{
			return useList;
		}

		/// <summary>
		/// With the list in use, every bool in it takes the value too; a change is called back.
		/// </summary>
		public override void Set(bool t)
		{
			bool changed = value != t;
			value = t;
			if (UseList())
				foreach (var globalBool in list)
					globalBool.Set(t);
			if (changed)
				onChanged?.Invoke(t);
		}
	}

	/// <summary>
	/// Variant for A/B tests. Its list holds GlobalBool assets, not this type.
	/// </summary>
	[CreateAssetMenu(fileName = "new Global Bool",menuName = "AA/Global Variables/Create Global Bool")]
	public class GlobalBoolForABTests : IGlobalValue<bool>
	{
		[SerializeField]public bool useList;
		[SerializeField]	public List<GlobalBool> list;
		
		public bool UseList()
		{
			return useList;
		}

		/// <summary>
		/// With the list in use, every bool in it takes the value too.
		/// </summary>
		public override void Set(bool t)
		{
			value = t;
			if (UseList())
				foreach (var globalBool in list)
					globalBool.Set(t);
		}
	}
}
