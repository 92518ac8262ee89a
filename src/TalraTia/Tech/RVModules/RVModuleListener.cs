using UnityEngine;

namespace TalraTia.Tech.RVModules
{
	/// <summary>
	/// A part of an RV module's screen (under the module's object) that follows the module's state.
	/// </summary>
	public class RVModuleListener : MonoBehaviour
	{
		private RVModule root;

		public RVModuleState State => root.State;

		public T Root<T>() where T : RVModule => (T) root;

		public virtual void Start()
		{
			root = GetComponentInParent<RVModule>();
			root.listeners.Add(this);
			root.OnStateChanged += OnStateChange;
		}

		protected virtual void OnStateChange(RVModuleState state)
		{
		}

		protected virtual void OnDestroy()
		{
			if (root == null)
				return;
			root.listeners.Remove(this);
			root.OnStateChanged -= OnStateChange;
		}
	}
}
