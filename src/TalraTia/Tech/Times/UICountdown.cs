using System;
using TMPro;
using UnityEngine;

namespace TalraTia.Tech.Times
{
	/// <summary>
	/// Shows the time left of a countdown (hh:mm:ss) in real time, and tells when it ends.
	/// </summary>
	public class UICountdown : MonoBehaviour
	{
		public TextMeshProUGUI text;

		private TimeSpan left;
		private bool running;

		public event Action OnEnd;

		/// <summary>
		/// Counts down the time from start to end; a new countdown drops the end handlers of the one
		/// before.
		/// </summary>
		public UICountdown Init(DateTime _start, DateTime _end)
		{
			left = _end - _start;
			OnEnd = null;
			running = true;
			return this;
		}

		private void Update()
		{
			if (!running)
				return;
			left -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
			if (left <= TimeSpan.Zero)
			{
				left = TimeSpan.Zero;
				running = false;
				OnEnd?.Invoke();
			}
			text.text = left.ToString(@"hh\:mm\:ss");
		}
	}
}
