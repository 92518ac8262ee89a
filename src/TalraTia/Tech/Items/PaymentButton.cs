namespace TalraTia.Tech.Items {
    /// <summary>
    /// The element that buys its item with a currency: the buy button shows the price and can be
    /// clicked while the item can be bought and the player holds the price.
    /// </summary>
    public class PaymentButton : TalraTia.Tech.Items.PaymentPicker {
        public TalraTia.Tech.Items.PaymentCurrency payment;
        public UnityEngine.UI.Button button;
        public TMPro.TextMeshProUGUI priceText;
        private void Start() {
            Display();
        }

        private void Display() {
            base.Refresh();
            priceText.text = payment.price.ToString();
            button.interactable = CanBeBought && payment.IsAvailable;
        }

        /// <summary>
        /// Public and parameterless, so a Button's OnClick can target it. Without the price in hand,
        /// nothing is spent or given.
        /// </summary>
        public void Purchase() {
            if (!CanBeBought) return;
            payment.currency.Remove(payment.price, _currency => {
                payment.numberOfPurchaseDone++;
                Pick();
            });
        }

        public override void Refresh() => Display();

        public PaymentButton() {
        }
    }

}
