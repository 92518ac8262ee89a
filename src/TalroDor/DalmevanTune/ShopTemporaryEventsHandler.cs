/*
 * Shows the icon of a random unlockable skin on the shop button when a random-skins event is
 * triggered through the shared event handler.
 */
namespace TalroDor.DalmevanTune
{
    using TalraTia.Tool.Shop;
    using UnityEngine;
    using UnityEngine.UI;


    public class ShopTemporaryEventsHandler : TemporaryEventHandler
    {
        public Image SkinIcon;

        protected override void OnEventTriggered(TemporaryEventType type, bool firstShow)
        {
            switch (type)
            {
                case TemporaryEventType.RandomSkins:
                    Shop.GetRandomUnlockableItem(ItemCategory.Skin, out var skinItem);
                    // If no item comes back, the icon keeps the sprite it already had.
                    if(skinItem != null)
                        SkinIcon.sprite = skinItem.icon;
                    break;
            }
        }
    }
}
