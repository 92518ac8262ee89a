using UnityEngine;

namespace TalraTia.Tech.Items
{
	/// <summary>
	/// A skin of the shop, an item a pack can give.
	/// </summary>
	public abstract class Skin : Item
	{
	}
}
