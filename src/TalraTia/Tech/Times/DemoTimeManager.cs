/*
 * Runs a demo countdown offset by a saved delay. On enable it reads the delay from PlayerPrefs,
 * starts the UICountdown from now minus that delay, marks DateTimeManager as set and resets
 * TimeManager. On disable it writes the delay back.
 */
using System;
using UnityEngine;
using TalraTia.Tools.Tools.Extensions;
namespace TalraTia.Tech.Times
{
	public class DemoTimeManager : MonoBehaviour
	{
		public UICountdown uiCountdown;
		
		private TimeSpan delay;

		private void OnEnable()
		{
			delay = TimeSpan.FromSeconds(PlayerPrefs.GetFloat("DemoTimeManager_delay"));
			var now = DateTime.Now;
			now = now.Subtract(delay);
			uiCountdown.Init(now, now.Clamp(TimeSpan.FromDays(1))).OnEnd += OnEnd;
			DateTimeManager.HasBeenSet = true;
			TimeManager.Reset();
		}
        
		private void OnDisable() => PlayerPrefs.SetFloat("DemoTimeManager_delay", (float)delay.TotalSeconds);

		private void OnEnd()
		{
			SetToNow();
			OnEnable();
		}
		
		/// <summary>
		/// The delay becomes the time elapsed today, in whole seconds; for example, at 14:03:25 it
		/// gives 843 minutes and 25 seconds, which is 14:03:25.
		/// </summary>
		public void SetToNow() => delay = new TimeSpan(0, (int)DateTime.Now.TimeOfDay.TotalMinutes, (int)DateTime.Now.TimeOfDay.TotalSeconds % 60);
	}
}
