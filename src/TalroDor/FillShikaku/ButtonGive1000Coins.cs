namespace TalroDor.FillShikaku
{
    using TalroDor.Internal;
    using TalroDor.Shop;
    using UnityEngine.UI;

    public class ButtonGive1000Coins : AAMonoBehaviour
    {
        public void OnClickedButtonGive1000Coins()
        {
            Shop.Instance.Grant(new ShopData(Currency.GoldCoins, 1000));
            // The button is disabled after one grant, so it gives coins once until re-enabled.
            GetComponent<Button>().interactable = false;
        }
    }
}
