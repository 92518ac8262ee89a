namespace TalroDor.DalmevanTune
{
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
                    // A random skin to unlock shows on SkinIcon once the shop's items are in the
                    // build (issue 14): Shop.GetRandomUnlockableItem(ItemCategory.Skin, out var
                    // skinItem), then skinItem.Image; when no skin comes back, the sprite stays.
                    break;
            }
        }
    }
}
