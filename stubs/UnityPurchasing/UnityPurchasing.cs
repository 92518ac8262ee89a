// Stand-in for the in-app purchase SDK (Unity IAP, UnityEngine.Purchasing): there is no store and
// no payment here. Initialize answers at once. A purchase fails as unpaid, unless a test's own
// call has set Paid: then it completes and the store keeps it among the past purchases, which
// RestorePurchases gives back. Each step is printed on standard error.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        /// <summary>Set only by a test's own call: purchases are then paid.</summary>
        public static bool Paid;

        /// <summary>The products bought, as the store's account keeps them.</summary>
        public static readonly List<string> Purchases = new List<string>();

        static Action<string> purchaseComplete;

        /// <summary>
        /// Connects to the store; onPurchaseComplete gets the product id of each purchase completed
        /// or restored.
        /// </summary>
        public static void Initialize(Action onInitializeSuccess, Action<string> onPurchaseComplete)
        {
            purchaseComplete = onPurchaseComplete;
            onInitializeSuccess?.Invoke();
        }

        public static void Purchase(string productId)
        {
            if (!Paid)
            {
                Console.Error.WriteLine("[IAP] purchase of " + productId + " failed: not paid");
                return;
            }
            Purchases.Add(productId);
            Console.Error.WriteLine("[IAP] " + productId + " purchased");
            purchaseComplete?.Invoke(productId);
        }

        /// <summary>Gives each past purchase back to onPurchaseComplete.</summary>
        public static void RestorePurchases()
        {
            Console.Error.WriteLine("[IAP] restore: " + (Purchases.Count == 0 ? "no past purchase" : string.Join(", ", Purchases)));
            foreach (var productId in Purchases.ToArray())
                purchaseComplete?.Invoke(productId);
        }
    }
}
