using TalraTia.Tech;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.QuaroVik
{
	public class MetaCollectAnalyticsObserver : AnalyticsObserver
	{
		public override System.Type TypeWatched => typeof(IMetaCollectAnalytics);

		/// <summary>
		/// Candidates must also expose a public event named showStateChanged. Having only the
		/// collect events does not qualify a type.
		/// </summary>
		public override string EventType => nameof(IMetaScopeAnalytics.showStateChanged);

		public override void Bind(IAnalyticsObservable observable)
		{
			// The cast relies on IsCandidate having matched IMetaCollectAnalytics; any other type
			// throws here.
			IMetaCollectAnalytics metaOpen = (IMetaCollectAnalytics)observable;
			metaOpen.packCollected += OnPackCollected;
			metaOpen.itemCollected += OnItemCollected;
		}

		public override void Unbind(IAnalyticsObservable observable)
		{
			IMetaCollectAnalytics metaOpen = (IMetaCollectAnalytics)observable;
			metaOpen.packCollected -= OnPackCollected;
			metaOpen.itemCollected -= OnItemCollected;
		}

		private void OnPackCollected(Pack pack, string _moduleName)
		{
			// A null pack records a null pack name instead of throwing.
			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.ModuleName, _moduleName},
					{MetaAnalyticsHelper.PackName, pack?.packName},
				};

			TrackEvent(MetaAnalyticsHelper.MetaPackCollected);
		}

		private void OnItemCollected(Item item, Pack pack, int amount, string moduleName)
		{
			// A null item or pack is sent as a null value. The amount is passed through unchanged.
			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.ItemName, item?.Name},
					{MetaAnalyticsHelper.Pack, pack?.packName},
					{MetaAnalyticsHelper.ItemQuantity, amount},
					{MetaAnalyticsHelper.ModuleName, moduleName},
				};

			TrackEvent(MetaAnalyticsHelper.MetaItemCollected);
		}
	}
}
