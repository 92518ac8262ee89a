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
        {}

        void Awake()
        {}

        void Start()
        {
        }

        private void OnApplicationPause(bool pauseStatus)
        {}

        void SheduleNotificationDayNOTREWARDED(int day)
        {
        }
    }
}
