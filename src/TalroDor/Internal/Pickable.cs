using TalroDor.Internal;
using UnityEngine;

namespace TalroDor.Internal
{
	public class Pickable : PooledPrefabMonobehavior
	{
		public virtual void OnPicked()
		{ }
		/// <summary>
		/// Unity calls these by name; public virtual lets each pickable override them.
		/// </summary>
		public virtual void OnTriggerEnter(Collider other) { }
		public virtual void OnCollisionEnter(Collision other) { }
	}
}
