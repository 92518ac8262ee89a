using TalroDor.Internal;
using UnityEngine;

namespace TalroDor.Internal
{
	public class Pickable : PooledPrefabMonobehavior
	{
		/// <summary>
		/// The effect spawned at the locator when the pickup is collected.
		/// </summary>
		public PooledPrefabMonobehavior collectParticle;
		public Transform locator;

		public virtual void OnPicked()
		{ }
		/// <summary>
		/// Unity calls these by name; public virtual lets each pickable override them.
		/// </summary>
		public virtual void OnTriggerEnter(Collider other) { }
		public virtual void OnCollisionEnter(Collision other) { }
	}
}
