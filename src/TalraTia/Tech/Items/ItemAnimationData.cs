using UnityEngine;

namespace TalraTia.Tech.Items {
	/// <summary>
	/// How an item is animated when it is given; the items here are given without animation.
	/// </summary>
	public class ItemAnimationData : ScriptableObject {
	}
}
