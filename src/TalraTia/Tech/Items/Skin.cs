using UnityEngine;

namespace TalraTia.Tech.Items
{
	/// <summary>
	/// A skin of the shop.
	/// </summary>
	public class Skin : ScriptableObject
	{
	}
}
