using System.Collections.Generic;

namespace TalraTia.Tech.Items {
	/// <summary>
	/// An item that holds other items and gives them when it is collected.
	/// </summary>
	public abstract class Pack : Item {
		public string packName;
		public string id;
		public List<PackContent> content = new List<PackContent>();

		/// <summary>
		/// A pack opens while it holds something: once collected, it is empty.
		/// </summary>
		public bool CanBeOpened => content.Count > 0;

		/// <summary>
		/// Sets the pack up before it is collected; a pack that makes its content then overrides it.
		/// </summary>
		public virtual void OnInitialized() { }

		/// <summary>
		/// Gives each content once: the pack is emptied first, then each item is collected.
		/// Returns false when there was nothing to give.
		/// </summary>
		public virtual bool OnCollect() {
			if (!CanBeOpened) return false;
			var _given = new List<PackContent>(content);
			content.Clear();
			foreach (var _packContent in _given) _packContent.item.Collect(_packContent.amount);
			return true;
		}

		public override void Collect(int _amount) {
			OnInitialized();
			OnCollect();
		}

		public override void LoadFrom(SavedItem _savedItem) {
		}
	}
}
