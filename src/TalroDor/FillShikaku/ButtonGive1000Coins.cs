namespace TalroDor.FillShikaku
{
    using TalroDor.Internal;
    using TalroDor.Internal.Settings.UI;
    using UnityEngine.UI;

    public class ButtonGive1000Coins : AAMonoBehaviour
    {
        public void OnClickedButtonGive1000Coins()
        {
            // There is no shop yet to grant through: the coins go straight to the balance.
            RewardManagerSettings.instance.currency.ForceAdd(1000);
            // The button is disabled after one grant, so it gives coins once until re-enabled.
            GetComponent<Button>().interactable = false;
        }
    }
}
