namespace TalraTia.Tech.Items {
    public class PaymentButton : TalraTia.Tech.Items.PaymentPicker {
        public TalraTia.Tech.Items.PaymentCurrency payment;
        private void Start() {
        }

        private void Display() {
        }

        /// <summary>
        /// Public and parameterless, so a Button's OnClick can target it.
        /// </summary>
        public void Purchase() {
        }

        public PaymentButton() {
        }
    }

}
