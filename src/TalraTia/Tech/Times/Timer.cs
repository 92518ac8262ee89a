using DG.Tweening;

namespace TalraTia.Tech.Times
{
	/// <summary>
	/// Counts its duration in game time as the frames pass: it ticks every frame, is completed at
	/// the end and starts over, until it is stopped. Fire stops it and tells that it stopped.
	/// </summary>
	public class Timer
	{
		private readonly float duration;
		private float elapsed;
		private Tween tween;

		public event TimeEvent OnCompleted;
		public event TimeEvent OnTick;
		public event TimeEvent OnStopped;

		public Timer(float _duration)
		{
			duration = _duration;
		}

		/// <summary>
		/// The share of the duration gone, from 0 to 1.
		/// </summary>
		public float Pourcentage => duration > 0f ? elapsed / duration : 1f;

		public void Start()
		{
			tween?.Kill();
			elapsed = 0f;
			Tween run = null;
			run = tween = DOTween.To(() => elapsed, _value =>
				{
					elapsed = _value;
					OnTick?.Invoke(this);
				}, duration, duration).SetEase(Ease.Linear).OnComplete(() =>
				{
					OnCompleted?.Invoke(this);
					// A handler that stopped or started the timer again has the last word.
					if (tween == run)
						Start();
				});
		}

		public void Stop()
		{
			tween?.Kill();
			tween = null;
		}

		public void Fire()
		{
			Stop();
			OnStopped?.Invoke(this);
		}
	}
}
