namespace TalraTia.Tech.Items {
	/// <summary>
	/// An item that holds other items and gives them when it is collected.
	/// </summary>
	public abstract class Pack : Item {
		public string packName;
	}
}
