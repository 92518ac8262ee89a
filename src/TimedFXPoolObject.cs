using DG.Tweening;
using UnityEngine;

public class TimedFXPoolObject : PooledPrefabMonobehavior
{
    private Tween _killTween;

    /// <summary>
    /// Always returns null whatever the arguments, and nothing is parented, moved or timed.
    /// </summary>
    public TimedFXPoolObject Init(Transform parent, Vector3 position, float duration)
    {
        return null;
    }

    void OnDisable()
    {
    }
}
