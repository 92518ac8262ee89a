using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TalroDor.DalmevanTune;
using Unity.Notifications.Android;

namespace TalroDor.Internal
{
	public class NotifAndDailyRewardHelper : MonoBehaviour
	{
		public static NotifAndDailyRewardHelper instance;

		/// <summary>
		/// Yielding 0 resumes the coroutine on the next frame.
		/// </summary>
		IEnumerator DODailyReward()
		{
			yield return 0;
		}

	
		/// <summary>
		/// The channel the game's notifications go through.
		/// </summary>
		private const string CHANNEL = "default";

		public static void ResetAllNotifications()
		{
			AndroidNotificationCenter.CancelAllNotifications();
		}

		/// <summary>
		/// A local notification that fires after the given time.
		/// </summary>
		public static void ScheduleNotif(
			int hours, int minutes, int seconds, string _Title, string _Body, string _subtitle)
		{
			var fireTime = DateTime.Now + new TimeSpan(hours, minutes, seconds);
			AndroidNotificationCenter.SendNotification(new AndroidNotification(_Title, _Body, fireTime), CHANNEL);
		}
		
		public static void ScheduleNotifWheelOfFortune(int hours, int minutes, int seconds) { }
		

		/// <summary>
		/// Unity passes true when the app goes to the background and false when it returns.
		/// </summary>
		private void OnApplicationPause(bool pauseStatus)
		{
			// Leaving the game: the player is told when the next daily reward is ready.
			if (pauseStatus)
			{
				var wait = DailyRewardManager.notifTime > DateTime.UtcNow ? DailyRewardManager.notifTime - DateTime.UtcNow : TimeSpan.Zero;
				ScheduleNotif((int) wait.TotalHours, wait.Minutes, wait.Seconds, "Daily reward", "Your daily reward is ready!", "");
			}
		}

		private void Awake()
		{
			instance = this;
		}

	}
}
