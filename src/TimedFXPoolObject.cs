using DG.Tweening;
using UnityEngine;

public class TimedFXPoolObject : PooledPrefabMonobehavior
{
    private Tween _killTween;

    /// <summary>
    /// A pooled copy of this effect at the position under the parent, put back in its pool after
    /// the duration.
    /// </summary>
    public TimedFXPoolObject Init(Transform parent, Vector3 position, float duration)
    {
        var fx = (TimedFXPoolObject) Spawn(position);
        fx.transform.SetParent(parent);
        fx._killTween = DOVirtual.DelayedCall(duration, () => EzPool.Destroy(fx.gameObject));
        return fx;
    }

    void OnDisable()
    {
        _killTween?.Kill();
    }
}
