using TalroDor.Internal;
using UnityEngine;

/// <summary>
/// Shared base of AAAudioSource and AAParticleSystem, so changes here reach both.
/// </summary>
public class PooledPrefabMonobehavior : PrefabMonoBehavior
{
}
