/*
 * Decides when a temporary event launches and keeps the last one in PlayerPrefs. Awake sets the
 * static Instance and loads the saved event, deleting its keys once the duration has passed.
 * DoRefreshEvents rolls at most once per scene reload, with a chance that grows after each miss. A
 * hit picks a random event type, saves it and raises the refresh event with a first-show flag.
 * Other components read LastEvent and IsEventActif to know whether an event is still running.
 */
namespace TalroDor.DalmevanTune
{
    using System;
    using System.Collections.Generic;
    using TalroDor.Internal;
    using Sirenix.OdinInspector;
    using UnityEngine;

    /// <summary>
    /// Serializable form of an event: the type as its int value and the launch time as DateTime
    /// ticks. ToState and ToSave convert between the two forms.
    /// </summary>
    [System.Serializable]
    public class TemporaryEventsSave
    {
        public int LastEventEventTypeIndex;
        public long LastEventLaunchDate;

        public TemporaryEventsState ToState()
        {
            return new TemporaryEventsState() {EventType = (TemporaryEventType) LastEventEventTypeIndex, Date = new DateTime(LastEventLaunchDate)};
        }
    }

    public class TemporaryEventsState
    {
        public TemporaryEventType EventType;
        public DateTime Date;

        public TemporaryEventsSave ToSave()
        {
            return new TemporaryEventsSave() {LastEventEventTypeIndex = (int) EventType, LastEventLaunchDate = Date.Ticks};
        }
    }

    public class TemporaryEventsManager : MonoBehaviour
    {
        public static TemporaryEventsManager Instance;
        /// <summary>
        /// Prefix for both PlayerPrefs keys, which add the suffixes EventType and LaunchDate.
        /// </summary>
        public const string TemporaryEventsSave = "DalmevanTemporaryEventsSave";

        public TalroDor.Internal.Settings.CurrentLevel CurrentLevel;

        public TalroDor.Internal.SOEvent.AAGameEventTemporaryEventTypeBool OnTemporaryEventRefresh;

        public int DurationInSeconds;
        public int MinDurationBetweenEvents;
        public int MinLevel;

        public TemporaryEventsState LastEvent => _lastEvent;

        // ---
        private float PercentToAppear;
        private TemporaryEventsState _lastEvent;

        /// <summary>
        /// Makes the first qualifying refresh after load return without rolling.
        /// </summary>
        private bool _hasSkipFirstShow;
        /// <summary>
        /// Set once a roll happens and blocks further rolls until OnSceneReloaded clears it.
        /// </summary>
        private bool _refreshDone;


        // -- UNITY LIFECYCLE
        private void Awake()
        {
            Instance = this;
            Load();
        }

        private void Load()
        {
            if (PlayerPrefs.HasKey(TemporaryEventsSave + "EventType"))
            {
                long launchDate;
                // A missing or unparsable date leaves 0 ticks, which is DateTime.MinValue, so the
                // event counts as long expired.
                long.TryParse(PlayerPrefs.GetString(TemporaryEventsSave + "LaunchDate"), out launchDate);

                _lastEvent = new TemporaryEventsState()
                {
                    EventType = (TemporaryEventType) (PlayerPrefs.GetInt(TemporaryEventsSave + "EventType")),
                    Date = new DateTime(launchDate),
                };

                // Only the stored keys are deleted; _lastEvent stays in memory, so the gap between
                // events still counts from it.
                if (System.DateTime.UtcNow >= _lastEvent.Date.AddSeconds(DurationInSeconds))
                {
                    PlayerPrefs.DeleteKey(TemporaryEventsSave + "EventType");
                    PlayerPrefs.DeleteKey(TemporaryEventsSave + "LaunchDate");
                }
            }

            // The launch chance starts again at 0 on every load.
            PercentToAppear = 0;
        }

        void Save()
        {
            PlayerPrefs.SetInt(TemporaryEventsSave + "EventType", (int) _lastEvent.EventType);
            // Ticks are stored as a string because PlayerPrefs has no setter for a long.
            PlayerPrefs.SetString(TemporaryEventsSave + "LaunchDate", _lastEvent.Date.Ticks.ToString());
        }

        public void DoRefreshEvents()
        {
            if (CurrentLevel.currentLevel < MinLevel)
                return;

            if (_refreshDone)
                return;

            if (_hasSkipFirstShow == false)
            {
                _hasSkipFirstShow = true;
                return;
            }
            
            // For example, with a gap of 3600 seconds and a launch 30 minutes ago, now minus an
            // hour falls before the launch. The method returns without setting _refreshDone, so a
            // later call can still roll.
            var isTooEarlyToTriggerEvent = _lastEvent != null && System.DateTime.UtcNow.AddSeconds(-MinDurationBetweenEvents) < _lastEvent.Date; 
            if (isTooEarlyToTriggerEvent)
                return;

            // Set before the roll, so a miss also uses up this scene's refresh.
            _refreshDone = true;

            // -- RANDOMIZING
            // An event launches when the roll, 0 to 99, is at most PercentToAppear; else the chance
            // grows by 20 for the next refresh. For example, 0 gives 1 in 100, and from 100 on every
            // refresh launches one.
            var roll = UnityEngine.Random.Range(0, 100);

            // A negative duration stops any launch, though the refresh is still marked done.
            if (DurationInSeconds >= 0)
            {
                if (roll <= PercentToAppear)
                {
                    var alreadyShown = _lastEvent;

                    var eventTypeFromEnum = new List<TemporaryEventType>();
                    foreach (TemporaryEventType enumElement in Enum.GetValues(typeof(TemporaryEventType)))
                    {
                        eventTypeFromEnum.Add(enumElement);
                    }

                    // Every enum value has equal odds, including the type that was just shown.
                    var eventType = eventTypeFromEnum[UnityEngine.Random.Range(0, eventTypeFromEnum.Count)];
                    
                    _lastEvent = new TemporaryEventsState() {EventType = eventType, Date = DateTime.UtcNow};
                    Save();
                    // The flag is true when there was no earlier event or it had already ended,
                    // and false when this launch replaces one still running.
                    OnTemporaryEventRefresh.Raise(eventType, alreadyShown == null || alreadyShown.Date.AddSeconds(DurationInSeconds) < DateTime.UtcNow);
                }
                else
                {
                    PercentToAppear += 20;
                }
            }
        }

        public void OnSceneReloaded()
        {
            // Only the once-per-scene block is lifted; the skip-first flag and the grown chance
            // stay as they are.
            _refreshDone = false;
        }

        private void OnDestroy()
        {
            Instance = null;
        }

        public bool IsEventActif(TemporaryEventType type)
        {
            // An event counts as active with a matching type, before launch plus duration.
            return _lastEvent != null && _lastEvent.EventType == type && _lastEvent.Date.AddSeconds(DurationInSeconds) > DateTime.UtcNow;
        }
    }
}
