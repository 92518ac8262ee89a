/*
 * A timed pooled effect whose enable and per-frame handlers are empty.
 */
using DG.Tweening;
using UnityEngine;

public class CoinCollectedPoolObject : TimedFXPoolObject
{
    private Sequence _onCollectFX;

    void OnEnable()
    {
    }

    void Update()
    {
    }
}
