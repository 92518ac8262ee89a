using UnityEngine;

/// <summary>
/// The pool of the pooled prefabs (PooledPrefabMonobehavior.Spawn hands them out).
/// </summary>
public static class EzPool
{
	/// <summary>
	/// Puts the object back in its pool: it is turned off until Spawn hands it out again.
	/// </summary>
	public static void Destroy(GameObject go)
	{
		go.SetActive(false);
	}
}
