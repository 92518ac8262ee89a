using System;
using UnityEngine;

namespace TalroDor.Internal
{
	/// <summary>
	/// Base of the prefabs that a pool spawns and that can be collected.
	/// </summary>
	public class PrefabMonoBehavior : AAMonoBehaviour
	{
		/// <summary>
		/// The prefab's transform and object.
		/// </summary>
		public Transform tr => transform;
		public GameObject go => gameObject;

		/// <summary>
		/// Called when the pool hands this prefab out.
		/// </summary>
		public virtual void OnSpawned()
		{
		}

		/// <summary>
		/// Called when the prefab goes back to the pool.
		/// </summary>
		public virtual void OnDespawned()
		{
		}

		/// <summary>
		/// Collecting ends by calling back whoever asked for it.
		/// </summary>
		public virtual void OnCollect(int index = 0, Action callback = null)
		{
			callback?.Invoke();
		}
	}
}
