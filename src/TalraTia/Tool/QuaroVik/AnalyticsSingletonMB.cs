/*
 * Singleton base that attaches itself to AnalyticsFacade on every enable and detaches on every
 * disable, so observers are bound to it while it is enabled.
 */
using UnityEngine;
using TalraTia.Tech;

namespace TalraTia.Tool.QuaroVik
{
    public abstract class AnalyticsSingletonMB<S> : SingletonMB<S>, IAnalyticsObservable where S : MonoBehaviour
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
