using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
	/// <summary>
	/// Menu entry for creating list-of-string instances as project assets.
	/// </summary>
	[CreateAssetMenu(fileName = "new Global GlobalPlayerPrefs LIST<STRING>", menuName = "AA/Global Variables/Create Global GlobalPlayerPrefs  LIST<STRING>")]
	public class GlobalPlayerPrefsListString : IGlobalValueSO
	{
		/// <summary>
		/// A list of strings kept in PlayerPrefs under the asset's name, one a line.
		/// </summary>
		public class DataList
		{
			public List<string> _items;
		}

		private DataList _loaded;

		/// <summary>
		/// The list as saved, read at its first use.
		/// </summary>
		public DataList _dataList => _loaded ??= new DataList
		{
			_items = new List<string>(PlayerPrefs.GetString(name).Split('\n', System.StringSplitOptions.RemoveEmptyEntries)),
		};

		public void Save() => PlayerPrefs.SetString(name, string.Join("\n", _dataList._items));
	}
}
