using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor.SceneManagement;
#endif
using UnityEngine;

namespace TalroDor.Internal
{
    public class NotificationHelper : MonoBehaviour
    {
        public Settings.AASauceSettings settings;

        List<string> notifs;

        int countNotifList;

        int textNum = 0;

        void CancelAllNotification()
        {
            NotifAndDailyRewardHelper.ResetAllNotifications();
        }

        /// <summary>
        /// The notifications scheduled are of no use once the game is open.
        /// </summary>
        void Awake()
        {
            CancelAllNotification();
        }

        void Start()
        {
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
                CancelAllNotification();
        }

        void SheduleNotificationDayNOTREWARDED(int day)
        {
        }
    }
}
