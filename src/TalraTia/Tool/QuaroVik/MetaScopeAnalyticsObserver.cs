/*
 * Reports meta module visibility from observables that implement IMetaScopeAnalytics. One
 * showStateChanged event covers both show and hide, so the handler reads VisibilityState when the
 * event fires to choose between the open report and the close report. Both reports send module
 * name and source, with null replaced by an empty string.
 */
using System;

namespace TalraTia.Tool.QuaroVik
{
	public class MetaScopeAnalyticsObserver : AnalyticsObserver
	{
		public override Type TypeWatched => typeof(IMetaScopeAnalytics);

		public override string EventType => nameof(IMetaScopeAnalytics.showStateChanged);

		public override void Bind(IAnalyticsObservable observable)
		{
			IMetaScopeAnalytics metaOpen = (IMetaScopeAnalytics)observable;
			metaOpen.showStateChanged += OnShowStateChange;
		}

		public override void Unbind(IAnalyticsObservable observable)
		{
			IMetaScopeAnalytics metaOpen = (IMetaScopeAnalytics)observable;
			metaOpen.showStateChanged -= OnShowStateChange;
		}

		private void OnShowStateChange(IMetaScopeAnalytics metaView)
		{
			// MetaScopeView raises the event after base.Show or base.Hide has run, so the state
			// read here is whatever those calls left.
			if(metaView.VisibilityState)
				OnMetaOpen(metaView);
			else
				OnMetaClose(metaView);
		}

		private void OnMetaOpen(IMetaScopeAnalytics metaView)
		{
			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.ModuleName, metaView.ModuleName ?? "" },
					{MetaAnalyticsHelper.Source, metaView.OpenningSource ?? ""},
				};

			TrackEvent(MetaAnalyticsHelper.MetaRVMOpen);
		}

		private void OnMetaClose(IMetaScopeAnalytics metaView)
		{
			eventCustomData = new System.Collections.Generic.Dictionary<string, object>
				{
					{MetaAnalyticsHelper.ModuleOpenId, metaView.OpenningSource ?? ""},
					{MetaAnalyticsHelper.ModuleName, metaView.ModuleName ?? "" },
					{MetaAnalyticsHelper.Source, metaView.OpenningSource ?? ""},
				};

			TrackEvent(MetaAnalyticsHelper.MetaRVMClose);
		}
	}
}
