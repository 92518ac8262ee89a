// Stand-in for DOTween's runtime component: the engine steps the tweens once a frame (after Update,
// coroutines and Invoke) and kills them all, with their settings, on Engine.Reset.
namespace UnityEngine
{
    public static partial class Engine
    {
        static partial void UpdateTweens() => DG.Tweening.DOTween.Update();
        static partial void ResetTweens() => DG.Tweening.DOTween.Reset();
    }
}
