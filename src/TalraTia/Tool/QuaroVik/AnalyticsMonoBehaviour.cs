/*
 * Attaches the component to AnalyticsFacade on each enable and detaches it on each disable, so its
 * observer bindings follow its enabled state.
 */
using UnityEngine;

namespace TalraTia.Tool.QuaroVik
{
    public class AnalyticsMonoBehaviour : MonoBehaviour, IAnalyticsObservable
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
