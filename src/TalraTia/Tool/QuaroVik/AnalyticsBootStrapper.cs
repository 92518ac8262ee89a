using System.Collections.Generic;
using UnityEngine;

namespace TalraTia.Tool.QuaroVik
{
	public partial class AnalyticsBootStrapper : MonoBehaviour
	{
		/// <summary>
		/// One observer for each kind of meta module event: shown or hidden, rewarded video, collect.
		/// </summary>
		private List<AnalyticsObserver> observers = new List<AnalyticsObserver>
		{
			new MetaScopeAnalyticsObserver(),
			new MetaRVAnalyticsObserver(),
			new MetaCollectAnalyticsObserver(),
		};

		/// <summary>
		/// Registers the observers and binds every observable that attached before this point.
		/// </summary>
		private void Awake()
		{
			AnalyticsFacade.FillObservers(observers);
		}
	}
}
