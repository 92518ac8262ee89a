/*
 * Reports pack and item collection from observables that implement IMetaCollectorAnalytics. Bind
 * subscribes to both packCollected and itemCollected, and Unbind removes both. Each handler puts a
 * new dictionary in eventCustomData before TrackEvent sends it, so keys from one event never carry
 * over into the next.
 */
using TalraTia.Tech;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.QuaroVik
{
	public class MetaCollectAnalyticsObserver : AnalyticsObserver
	{
		public override System.Type TypeWatched => typeof(IMetaCollectorAnalytics);

		/// <summary>
		/// Candidates must also expose the public event packCollected.
		/// </summary>
		public override string EventType => nameof(IMetaCollectorAnalytics.packCollected);

		public override void Bind(IAnalyticsObservable observable)
		{
			// The cast relies on IsCandidate having matched IMetaCollectorAnalytics; any other type
			// throws here.
			IMetaCollectorAnalytics metaCollector = (IMetaCollectorAnalytics)observable;
			metaCollector.packCollected += OnPackCollected;
			metaCollector.itemCollected += OnItemCollected;
		}

		public override void Unbind(IAnalyticsObservable observable)
		{
			IMetaCollectorAnalytics metaCollector = (IMetaCollectorAnalytics)observable;
			// Both handlers must be removed here, or itemCollected keeps reporting after the
			// observable is disabled.
			metaCollector.packCollected -= OnPackCollected;
			metaCollector.itemCollected -= OnItemCollected;
		}

		private void OnPackCollected(Pack pack, string _moduleName)
		{
			// If pack is null, the ?. operator stores null under PackName instead of throwing.
			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.ModuleName, _moduleName},
					{MetaAnalyticsHelper.PackName, pack?.packName},
				};

			TrackEvent(MetaAnalyticsHelper.MetaPackCollected);
		}

		private void OnItemCollected(Item item, Pack pack, int amount, string moduleName)
		{
			// Unlike the pack event, this one stores the pack under the key Pack rather than
			// PackName, and it stores amount as a boxed int. A null item or pack gives a null
			// value.
			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.ItemName, item?.itemName},
					{MetaAnalyticsHelper.Pack, pack?.packName},
					{MetaAnalyticsHelper.ItemQuantity, amount},
					{MetaAnalyticsHelper.ModuleName, moduleName},
				};

			TrackEvent(MetaAnalyticsHelper.MetaItemCollected);
		}
	}
}
