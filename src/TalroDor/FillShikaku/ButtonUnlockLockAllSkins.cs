/*
 * Flips the unlock state of every shop item. Unlocked items are locked, and locked ones are
 * unlocked through the virtual-money unlock call.
 */
namespace TalroDor.FillShikaku
{
    using TalroDor.Internal;
    using TalraTia.Tool.Shop;
    using UnityEngine.UI;

    public class ButtonUnlockLockAllSkins : AAMonoBehaviour
    {
        public void OnClickedButtonUnlockLockAllSkins()
        {
            foreach (var item in Shop.Instance.items)
            {
                if (item.IsUnlocked)
                    Shop.Instance.Lock(item);
                else
                    Shop.Instance.UnlockWithVirtualMoney(item);
            }
        }
    }
}
