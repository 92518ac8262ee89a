using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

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

	
		public static void ResetAllNotifications()
		{
		}

		public static void ScheduleNotif(
			int hours, int minutes, int seconds, string _Title, string _Body, string _subtitle)
		{

		}
		
		public static void ScheduleNotifWheelOfFortune(int hours, int minutes, int seconds) { }
		

		/// <summary>
		/// Unity passes true when the app goes to the background and false when it returns.
		/// </summary>
		private void OnApplicationPause(bool pauseStatus)
		{

		}

	}
}
