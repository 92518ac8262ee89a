/*
 * Payment asset whose availability check always returns true; OnRVDone marks it bought only when
 * passed true, while LoadFrom and Purchase do nothing.
 */
using UnityEngine;
using TalraTia.Tech.Items;
using UnityEngine.Advertisements;

[CreateAssetMenu(fileName = "PayementRV", menuName = "TalraTia/Items/Payment/RVOnly")]
public class PaymentRV : Payment
{
    public override void LoadFrom(SavedPayment _savedPayment)
    {
    }

    protected override bool IsPaymentAvailable() => true;

    public void Purchase()
    {
    }

    void OnRVDone(bool complete)
    {
        if (complete)
        {
            hasBeenBought = true;
        }
    }
}
