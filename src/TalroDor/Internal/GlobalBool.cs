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
		
		public bool UseList()
		{
			bool a = useList;
			return a;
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
			bool a = useList;
			return a;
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
