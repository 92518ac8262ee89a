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
		/// A pack opens while it holds something.
		/// </summary>
		public bool CanBeOpened => content.Count > 0;

		/// <summary>
		/// Gives each item of the content its amount; true once given.
		/// </summary>
		public virtual bool OnCollect() {
			foreach (var _content in content)
				_content.item.Collect(_content.amount);
			OnCollected?.Invoke();
			return true;
		}

		/// <summary>
		/// Sets the pack up before it is collected; a pack that makes its content then overrides it.
		/// </summary>
		public virtual void OnInitialized() { }

		/// <summary>
		/// Collecting an amount of packs, once set up, gives their content that many times.
		/// </summary>
		public override void Collect(int _amount) {
			OnInitialized();
			for (var _i = 0; _i < _amount; _i++)
				OnCollect();
		}

		/// <summary>
		/// A pack keeps nothing of its own between runs.
		/// </summary>
		public override void LoadFrom(SavedItem _savedItem) { }
	}
}
