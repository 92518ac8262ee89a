using UnityEngine;

namespace TalraTia.Tech.Times
{
	/// <summary>
	/// A countdown of its duration, started each time it is enabled; at its end OnDelayCompleted is
	/// raised. Subclasses show it as it goes.
	/// </summary>
	public class Delay : MonoBehaviour
	{
		public float duration = 1f;

		public event TimeEvent OnDelayCompleted;

		private Timer timer;

		private void Awake() => Initialize();

		private void OnEnable() => StartCountdown();

		private void OnDisable() => timer?.Stop();

		protected virtual void Initialize()
		{
		}

		public virtual void StartCountdown()
		{
			timer?.Stop();
			timer = new Timer(duration);
			timer.OnTick += Tick;
			timer.OnCompleted += EndOfCountdown;
			timer.Start();
		}

		protected virtual void Tick(Timer _timer)
		{
		}

		protected virtual void EndOfCountdown(Timer _timer)
		{
			_timer.Stop();
			OnDelayCompleted?.Invoke(_timer);
		}
	}
}
