using System;

namespace TalroDor.Internal.Settings
{
	/// <summary>
	/// An event of the CurrentLevel asset. Handlers are kept in memory only, never saved with the
	/// asset.
	/// </summary>
	public class LevelEvent
	{
		public event Action OnEvent;

		/// <summary>
		/// Subscribes the action and runs it once now, so a new listener starts from the current
		/// state.
		/// </summary>
		public void Register(Action action)
		{
			OnEvent += action;
			action();
		}

		public void Invoke()
		{
			OnEvent?.Invoke();
		}
	}
}
