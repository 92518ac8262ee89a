using System.Collections.Generic;
using TalroDor.Internal;
using UnityEngine;

/// <summary>
/// Shared base of AAAudioSource and AAParticleSystem, so changes here reach both.
/// </summary>
public class PooledPrefabMonobehavior : PrefabMonoBehavior
{
	static readonly Dictionary<PooledPrefabMonobehavior, List<PooledPrefabMonobehavior>> pools = new Dictionary<PooledPrefabMonobehavior, List<PooledPrefabMonobehavior>>();

	/// <summary>
	/// A copy of this prefab at the position, handed out: one put back in the pool (turned off) is
	/// used again, else a new one is made.
	/// </summary>
	public PooledPrefabMonobehavior Spawn(Vector3 position)
	{
		if (!pools.TryGetValue(this, out var pool))
			pools[this] = pool = new List<PooledPrefabMonobehavior>();
		pool.RemoveAll(p => p == null);
		var spawned = pool.Find(p => !p.gameObject.activeSelf);
		if (spawned == null)
			pool.Add(spawned = Instantiate(this, position, Quaternion.identity));
		spawned.transform.position = position;
		spawned.gameObject.SetActive(true);
		spawned.OnSpawned();
		return spawned;
	}
}
