/*
 * A purchasable pack asset that, when collected while it can be opened, announces the opening,
 * counts it and saves the count, then hands off to the base pack's collection.
 */
using TalraTia.Tech;
using TalraTia.Tech.Items;
using UnityEngine;

namespace TalraTia.Tool.Shop
{
    [CreateAssetMenu(fileName = "Bundle", menuName = "TalraTia/Items/Pack/Bundle")]
    public class Bundle : Pack
    {
        public Payment payment;
        public int currentAmount;
        public int maxAmount;

        public int AmountAvailable
        {
            get
            {
                // Openings still left; for example, maxAmount 5 and currentAmount 2 give 3.
                return maxAmount - currentAmount;
            }
        }

        protected override void Reset()
        {
            base.Reset();
        }

        public override bool OnCollect()
        {
            if (CanBeOpened)
            {
                // The event is raised before the count rises, so listeners still see the earlier
                // currentAmount.
                NotificationCenter.DoActionOnEvent<Bundle>(NotificationConstants.ITEM_OPENED, this);
                // Each opening is counted and kept under the asset's name.
                PlayerPrefs.SetInt(name + "_currentAmount", ++currentAmount);

                return base.OnCollect();
            }

            return false;
        }
    }
}
