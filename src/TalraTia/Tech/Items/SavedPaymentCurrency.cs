/*
 * Serializable saved state counting how many purchases were made with a currency payment.
 */
namespace TalraTia.Tech.Items {
    [System.Serializable]
    public class SavedPaymentCurrency : TalraTia.Tech.Items.SavedPayment {
        public int numberOfPurchaseDone;
        public SavedPaymentCurrency(int _numberOfPurchaseDone) {
            numberOfPurchaseDone = _numberOfPurchaseDone;
        }
    }

}
