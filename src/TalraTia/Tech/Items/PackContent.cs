/*
 * Pairs an item with a quantity; the copy constructor copies both fields into a new value.
 */
using System;

namespace TalraTia.Tech.Items {
	[Serializable]
	public struct PackContent {
		public Item item;
		public int amount;

		public PackContent(Item _it, int _amount) {
			item = _it;
			amount = _amount;
		}

		public PackContent(PackContent _packContent) {
			item = _packContent.item;
			amount = _packContent.amount;
		}
	}
}
