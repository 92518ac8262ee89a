/*
 * Base for observers that AnalyticsFacade matches to observables and subscribes to. Each subclass
 * names an interface and an event. Its handlers fill eventCustomData and then call TrackEvent,
 * which passes the event name and that data to AAAnalytics.TrackCustomEvent.
 */
using System;
using System.Collections.Generic;
using TalroDor.Internal.Settings;

namespace TalraTia.Tool.QuaroVik
{
    public abstract class AnalyticsObserver
    {
        protected Dictionary<string, object> eventCustomData;

        public abstract Type TypeWatched
        { get; }
        public abstract string EventType
        { get; }

        public bool IsCandidate(IAnalyticsObservable observable)
        {
            // A type matches when it implements or derives from TypeWatched and has a public event
            // named EventType. An event implemented explicitly on the interface is not public on
            // the class, so GetEvent returns null and the type never matches.
            return (
                TypeWatched.IsAssignableFrom(observable.GetType()) ||
                observable.GetType().IsSubclassOf(TypeWatched))
                && observable.GetType().GetEvent(EventType) != null;
        }

        public abstract void Bind(IAnalyticsObservable observable);
        public abstract void Unbind(IAnalyticsObservable observable);

        /// <summary>
        /// Sends the event with the current custom data to the game's analytics.
        /// </summary>
        protected void TrackEvent(string eventName)
        {
            AAAnalytics.TrackCustomEvent(eventName, eventCustomData);
        }
    }
}
