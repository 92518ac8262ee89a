/*
 * View base that attaches to AnalyticsFacade when enabled and detaches when disabled, so observers
 * are bound to it while it is enabled.
 */
using UnityEngine;
using TalraTia.Tech;

namespace TalraTia.Tool.QuaroVik
{
	public abstract class AnalyticsView<S> : View<S>, IAnalyticsObservable where S : MonoBehaviour
	{
		protected void OnEnable()
		{
			AnalyticsFacade.AttachObservable(this);
		}

		protected void OnDisable()
		{
			AnalyticsFacade.DettachObservable(this);
		}
	}
}
