using TalroDor.Internal.Settings;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.Shop
{
    public partial class CategoryData : SOSingleton<CategoryData>
    {
        /// <summary>
        /// How the category's items are paid: the payment, and the currency payment.
        /// </summary>
        public Payment payment;
        public PaymentCurrency paymentCurrency;

        /// <summary>
        /// The category's data ships with the game, set up before the asset is used: there is
        /// nothing to wait for.
        /// </summary>
        private void WaitForDataInit()
        {
        }
    }
}
