using TalroDor.Internal;
using UnityEngine;

/// <summary>
/// Shared base of AAAudioSource and AAParticleSystem, so changes here reach both.
/// </summary>
public class PooledPrefabMonobehavior : PrefabMonoBehavior
{
	/// <summary>
	/// A copy of this prefab at the position, handed out.
	/// </summary>
	public PooledPrefabMonobehavior Spawn(Vector3 position)
	{
		var spawned = Instantiate(this, position, Quaternion.identity);
		spawned.OnSpawned();
		return spawned;
	}
}
