/*
 * Button handlers that unlock or lock every item in the shop's list, unlocking through the
 * virtual-money path.
 */
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tool.Shop;

public class SkinCheatButton : MonoBehaviour
{
   
    public void OnUnlockAllSkinsClicked()
    {
        foreach (var skin in Shop.Instance.items)
            Shop.Instance.UnlockWithVirtualMoney(skin);
    }
    public void OnLockAllSkinsClicked()
    {
        foreach (var skin in Shop.Instance.items)
            Shop.Instance.Lock(skin);
    }
}
