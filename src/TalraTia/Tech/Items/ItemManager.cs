namespace TalraTia.Tech.Items {
	/// <summary>
	/// Gives items to the player.
	/// </summary>
	public class ItemManager {
		public void Add(Item _item, int _amount) {
			_item.Collect(_amount);
		}
	}
}
