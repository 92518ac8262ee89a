using UnityEngine;

/// <summary>
/// Unity adds an AudioSource with this component and blocks removing it while this component stays.
/// </summary>
[ RequireComponent( typeof( AudioSource ) ) ]
public class AAAudioSource : PooledPrefabMonobehavior
{
}
