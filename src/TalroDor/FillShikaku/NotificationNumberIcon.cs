using System;
using DateTimeExtension;
using TMPro;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// The badge of the daily challenges: how many days of this month, up to today, are not done.
    /// It is hidden at 0.
    /// </summary>
    public class NotificationNumberIcon : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI textNumber;
        private int _number;

        /// <summary>
        /// With no change given the days are counted again; a change moves the number by that much.
        /// </summary>
        public void UpdateNotificationNumberAvailable(int change = 0)
        {
            if (change == 0)
            {
                DateTime today = LevelManager.DailyChallengeDate().GetDate();
                _number = 0;
                for (int day = 1; day <= today.Day; day++)
                    if (PlayerPrefs.GetInt(DailyChallengeMenu.GetPlayerPrefIdDailyLevelCompleted(new DateTime(today.Year, today.Month, day))) != 1)
                        _number++;
            }
            else
            {
                _number = Mathf.Max(0, _number + change);
            }

            textNumber.text = _number.ToString();
            gameObject.SetActive(_number > 0);
        }
    }
}
