using System;
using System.Collections.Generic;

namespace TalraTia.Tool.QuaroVik
{
    public abstract class AnalyticsObserver
    {
        /// <summary>
        /// Each handler replaces this just before TrackEvent, so it only ever holds the data of the
        /// event being sent.
        /// </summary>
        protected Dictionary<string, object> eventCustomData;

        public abstract Type TypeWatched
        { get; }
        public abstract string EventType
        { get; }

        /// <summary>
        /// The type must match, and the observable's type must also declare a public event named
        /// EventType.
        /// </summary>
        public bool IsCandidate(IAnalyticsObservable observable)
        {
            return (
                TypeWatched.IsAssignableFrom(observable.GetType()) ||
                observable.GetType().IsSubclassOf(TypeWatched))
                && observable.GetType().GetEvent(EventType) != null;
        }

        public abstract void Bind(IAnalyticsObservable observable);
        public abstract void Unbind(IAnalyticsObservable observable);

        /// <summary>
        /// Serializes the current custom data as JSON, or as binary when the tracker requires it.
        /// The bytes are then base64-encoded so they travel as a string.
        /// </summary>
        protected void TrackEvent(string eventName)
        {
            OdinSerializer.DataFormat format = OdinSerializer.DataFormat.JSON;
            if (EventTracker.IsUsingBinary)
                format = OdinSerializer.DataFormat.Binary;

            byte[] customDataByteArray = OdinSerializer.SerializationUtility.SerializeValue(eventCustomData, format);
            string eventData = Convert.ToBase64String(customDataByteArray);
            EventTracker.TrackCustomEvent(eventName, eventData);
        }
    }
}
