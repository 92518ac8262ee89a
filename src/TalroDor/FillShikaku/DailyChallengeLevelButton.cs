using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// A day of the daily-challenge calendar: its number, whether it is locked, done or not done,
    /// and the action its click runs.
    /// </summary>
    public class DailyChallengeLevelButton : MonoBehaviour
    {
        public GameObject lockedObject;
        public GameObject completedObject;
        public GameObject incompletedObject;
        public TextMeshProUGUI textDayOfMonth;
        public UnityEvent onClickAction = new UnityEvent();

        /// <summary>
        /// The day the button stands for, set when its month is shown.
        /// </summary>
        [NonSerialized] public DateTime date;

        /// <summary>
        /// Runs the click action, unless the day is locked.
        /// </summary>
        public void OnButtonClicked()
        {
            if (!lockedObject.activeSelf)
                onClickAction.Invoke();
        }

        /// <summary>
        /// Shows the day as done and keeps it done in PlayerPrefs.
        /// </summary>
        public void OnDailyLevelCompleted()
        {
            PlayerPrefs.SetInt(DailyChallengeMenu.GetPlayerPrefIdDailyLevelCompleted(date), 1);
            completedObject.SetActive(true);
            incompletedObject.SetActive(false);
        }
    }
}
