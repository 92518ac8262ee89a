/*
 * Abstract ScriptableObject base for collectible items with display data; each subclass defines
 * how it restores from a SavedItem and collects an amount.
 */
using System;
using UnityEngine;

// ReSharper disable InconsistentNaming
namespace TalraTia.Tech.Items {
	[Serializable]
	public abstract class Item : Sirenix.OdinInspector.SerializedScriptableObject {
		public float iconScale = 1;

		[SerializeField]
		public string itemName;
		[SerializeField]
		public Sprite icon;

		public abstract void LoadFrom(SavedItem _savedItem);
		public abstract void Collect(int _amount);
		protected virtual void Reset() { }
	}
}
