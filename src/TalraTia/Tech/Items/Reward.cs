/*
 * A reward pack whose empty content is filled on initialization, first from a fallback reward and
 * otherwise with one random uncollected skin from its subcategories. Setup is skipped when the
 * shop singleton is absent, and content is re-checked whenever a skin from one of its
 * subcategories is collected.
 */
namespace TalraTia.Tech.Items {
	using System.Collections.Generic;
	using UnityEngine;
	using TalraTia.Tool.Shop;
	using Random = UnityEngine.Random;

	[CreateAssetMenu(fileName = "Reward", menuName = "TalraTia/Items/Pack/Reward")]
	public class Reward : Pack {
		public Reward fallbackRewardForced;
		public List<SubCategorySkinData> subCategoriesSkin = new List<SubCategorySkinData>();
		
		private Shop shop;

		public override bool OnCollect() {
			return base.OnCollect();
		}

		public override void OnInitialized() {
			shop = Shop.Instance;
			if (shop == null) return;
			UpdateContent();
			// Removing the handler before adding it stops repeated initialization from registering
			// it twice.
			Skin.OnSkinCollected -= OnSkinCollected;
			Skin.OnSkinCollected += OnSkinCollected;
		}
		
		private void UpdateContent() {
			if (content.Count != 0) return;
			var _fallbackContent = fallbackRewardForced.content;
			// The list is copied, so later additions here do not change the fallback's list.
			if (content.Count == 0 && _fallbackContent.Count > 0) content = new List<PackContent>(_fallbackContent);
			if (content.Count != 0) return;
			var _possibleSkins = new List<Skin>();
			foreach (var _sub in subCategoriesSkin) _possibleSkins.AddRange(_sub.skins);
			if (_possibleSkins.Count == 0) return;
			var _collected = new List<Skin>(shop.Collected);
			var _possibleSkinsLeft = new List<Skin>();
			foreach (var _r in _possibleSkins) if (!_collected.Contains(_r)) _possibleSkinsLeft.Add(_r);
			if (_possibleSkinsLeft.Count == 0) return;
			// The upper bound is exclusive, so with three skins left the index is 0, 1 or 2.
			var _skinRolled = _possibleSkinsLeft[Random.Range(0, _possibleSkinsLeft.Count)];
			var _packContent = new PackContent(_skinRolled, 1);
			content.Add(_packContent);
		}

		private void OnSkinCollected(Skin  _skin) {
			foreach (var _subCategoryData in subCategoriesSkin) {
				if (_subCategoryData.skins.Contains(_skin)) {
					UpdateContent();
				}
			}
		}
	}
}
