using UnityEngine;
using DG.Tweening;

public class ButtonAnimationScale : MonoBehaviour
{
    public Tweener tweener;

    void Awake()
    {

    }

    private void OnEnable()
    {
        // Overshoots to 1.6, settles at 1.5, then loops the 1.6 bounce forever.
        transform.DOScale(1.6f, 1f).SetEase(Ease.OutElastic).OnComplete(() =>
        {
            transform.DOScale(1.5f, 0.7f).SetEase(Ease.InElastic).OnComplete(() =>
            {
                tweener = transform.DOScale(1.6f, 1f).SetEase(Ease.OutElastic).SetLoops(-1, LoopType.Restart);
            });
        });
    }

    private void OnDisable()
    {
        // The intro tweens are on the transform too: killed, a chain cut short starts no loop.
        transform.DOKill();
        // Only the looping tween is kept here; it exists only once both intro tweens have
        // finished.
        if(tweener != null)
            tweener.Kill();
    }
}
