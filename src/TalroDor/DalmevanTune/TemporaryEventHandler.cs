/*
 * Base for buttons that react to a temporary event. Each refresh checks the type against
 * TriggeredEvents. A listed type shows the timer dock, records the end time and calls the subclass
 * hook; any other type hides the dock. Update then counts the remaining time down as minutes and
 * seconds and hides the dock once it reaches zero.
 */
namespace TalroDor.DalmevanTune
{
    using System.Collections.Generic;
    using TMPro;
    using UnityEngine;

    public class TemporaryEventHandler : MonoBehaviour
    {
        public List<TemporaryEventType> TriggeredEvents;
        public GameObject TimerDock;
        public TextMeshProUGUI Timer;

        // ---
        private System.DateTime _endDate;


        // -- UNITY LIFECYCLE
        void Awake()
        {
            TimerDock.SetActive(false);
        }

        /// <summary>
        /// A button made while an event runs shows it at once.
        /// </summary>
        void Start()
        {
            var state = TemporaryEventsManager.Instance?.LastEvent;
            if (state != null && state.Date.AddSeconds(TemporaryEventsManager.Instance.DurationInSeconds) > System.DateTime.UtcNow)
                OnTemporaryEventRefreshed(state.EventType, false);
        }
        
        public virtual void OnTemporaryEventRefreshed(TemporaryEventType type, bool firstShow)
        {
            if (!TriggeredEvents.Contains(type))
            {
                OnEventNotTriggered();
                return;
            }
            var state = TemporaryEventsManager.Instance.LastEvent;
            TimerDock.SetActive(true);
            // End time is launch plus duration, the same rule the manager's IsEventActif uses.
            _endDate = state.Date.AddSeconds(TemporaryEventsManager.Instance.DurationInSeconds);
            OnEventTriggered(type, firstShow);
        }
        
        protected virtual void OnEventTriggered(TemporaryEventType type, bool firstShow)
        {
        } 
        
        protected virtual void OnEventNotTriggered()
        {
            TimerDock.SetActive(false);
        }
        private void Update()
        {
            if(TimerDock == null || TimerDock.activeSelf == false)
                return;
            
            System.TimeSpan timeRemaining = _endDate - System.DateTime.UtcNow;
 
            // Hiding here also stops the countdown until a later refresh with a listed type shows
            // the dock again.
            if (timeRemaining.TotalSeconds <= 0)
            {
                TimerDock.SetActive(false);
                return;
            }

            Timer.text = Utils.StringUtils.GetPrettyTimeAsMMSS(timeRemaining.TotalSeconds);
        }
    }
}
