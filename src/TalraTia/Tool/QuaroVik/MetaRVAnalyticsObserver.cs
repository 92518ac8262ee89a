/*
 * Reports completed rewarded videos from observables that implement IMetaRVAnalytics. Each
 * onRVCompleted sends two events in order: first MetaRVMClose with the module name and source,
 * then MetaRVWatched with the reward details. eventCustomData is rebuilt between the two.
 */
using System;

namespace TalraTia.Tool.QuaroVik
{
	public class MetaRVAnalyticsObserver : AnalyticsObserver
	{
		public override Type TypeWatched => typeof(IMetaRVAnalytics);

		public override string EventType => nameof(IMetaRVAnalytics.onRVCompleted);

		public override void Bind(IAnalyticsObservable observable)
		{
			IMetaRVAnalytics metaRV = (IMetaRVAnalytics)observable;
			metaRV.onRVCompleted += OnRVCompleted;
		}

		public override void Unbind(IAnalyticsObservable observable)
		{
			IMetaRVAnalytics metaRV = (IMetaRVAnalytics)observable;
			metaRV.onRVCompleted -= OnRVCompleted;
		}

		private void OnRVCompleted(IMetaRVAnalytics metaRV, bool _value)
		{

			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.ModuleName, metaRV.ModuleName},
					{MetaAnalyticsHelper.Source, metaRV.OpenningSource},
				};

			TrackEvent(MetaAnalyticsHelper.MetaRVMClose);

			// A new dictionary replaces the first one rather than extending it. A null
			// ModuleOpenId is sent as an empty string, while a missing reward pack or item is sent
			// as null.
			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.RvType, metaRV.RVType },
					{MetaAnalyticsHelper.Source, metaRV.OpenningSource },
					{MetaAnalyticsHelper.ModuleOpenId, metaRV.ModuleOpenId ?? "" },
					{MetaAnalyticsHelper.Pack, metaRV.RewardPack?.packName },
					{MetaAnalyticsHelper.Item, metaRV.RewardItem?.itemName },
					{MetaAnalyticsHelper.ItemQuantity, metaRV.RewardQuantity },
				};

			TrackEvent(MetaAnalyticsHelper.MetaRVWatched);
		}
	}
}
