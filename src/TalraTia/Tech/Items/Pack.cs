using System;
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
		/// Raised each time the pack has given its content.
		/// </summary>
		public event Action OnCollected;

		/// <summary>
		/// Gives each item of the content its amount; true once given.
		/// </summary>
		public virtual bool OnCollect() {
			foreach (var _content in content)
				_content.item.Collect(_content.amount);
			OnCollected?.Invoke();
			return true;
		}

		public virtual void OnInitialized() { }

		/// <summary>
		/// Collecting an amount of packs gives their content that many times.
		/// </summary>
		public override void Collect(int _amount) {
			for (var _i = 0; _i < _amount; _i++)
				OnCollect();
		}

		/// <summary>
		/// A pack keeps nothing of its own between runs.
		/// </summary>
		public override void LoadFrom(SavedItem _savedItem) { }
	}
}
