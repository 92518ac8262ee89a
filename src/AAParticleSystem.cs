/*
 * Lets a particle-system prefab be pooled, and Unity adds the required ParticleSystem.
 */
using UnityEngine;

[ RequireComponent( typeof( ParticleSystem ) ) ]
public class AAParticleSystem : PooledPrefabMonobehavior
{
}
