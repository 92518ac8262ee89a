/*
 * A bundle sub-category asset whose item visit covers the base sub-category's items first, then
 * every bundle in its list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TalraTia.Tech.Items;
using TalraTia.Tech;

namespace TalraTia.Tool.Shop
{
    [CreateAssetMenu(fileName = "SubCategoryBundle", menuName = "TalraTia/Shop/Sub Category/Bundle")]
    public class SubCategoryBundleData : SubCategoryData
    {
        public List<Bundle> bundles;

        protected override void Reset()
        {
            base.Reset();
        }

        public override void DoOnAllItems(Action<Item> _action)
        {
            base.DoOnAllItems(_action);

            // A null action is skipped at each call, but the loop still walks the whole list.
            foreach(Bundle bundle in bundles)
            {
                _action?.Invoke(bundle);
            }
        }
    }
}
