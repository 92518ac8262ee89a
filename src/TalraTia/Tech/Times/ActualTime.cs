/*
 * Shows TimeManager.Now in a TextMeshPro label as zero-padded hours, minutes and seconds,
 * refreshed through a one-second Timer that is created on enable and stopped on disable or
 * destroy.
 */
using TMPro;
using UnityEngine;
namespace TalraTia.Tech.Times
{
	public class ActualTime : MonoBehaviour
	{
		public TextMeshProUGUI text;
		
		private Timer timer;
		
		private void OnEnable()
		{
			timer = new Timer(1f);
			timer.OnCompleted += NewSecond;
			timer.Start();
			// Filled once by hand so the label is right at once, not only after the first second.
			NewSecond(timer);
		}
        
		private void OnDisable()
		{
			timer?.Stop();
		}

		private void NewSecond(Timer _timer)
		{
			var now = TimeManager.Now;
			text.text = string.Format(now.Hours < 10 ? "0{0}:{1}:{2}" : "{0}:{1}:{2}", now.Hours, now.Minutes < 10 ? $"0{now.Minutes}" : now.Minutes.ToString(), now.Seconds < 10 ? $"0{now.Seconds}" : now.Seconds.ToString());
		}
		
		private void OnDestroy()
		{
			timer?.Stop();
		}
	}
}
