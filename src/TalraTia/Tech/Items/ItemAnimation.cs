using System;
using UnityEngine;

namespace TalraTia.Tech.Items {
/// <summary>
/// Not marked Serializable, so Unity neither saves nor shows these fields.
/// </summary>
public class ItemAnimation {
    #region Variables
	/// <summary>
	/// guid : Expected to be read only.
	/// </summary>
    public Guid guid;
    public Item item;
	/// <summary>
	/// The item icon asset.
	/// </summary>
    public Sprite sprite;
    public ItemAnimationData animationData;
	/// <summary>
	/// Count of animated items
	/// </summary>
    public int quantity = 1;
    public int compt = 0;
    #endregion
}
}
