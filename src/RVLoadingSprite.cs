using TalroDor.Internal;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RVLoadingSprite : MonoBehaviour
{
    public Sprite LoadingSprite;
    public Image DefaultImage;
    public Button RVButton;
    public bool HandleInteractivity = true;
    Tween _currentTween;
    private Sprite _defaultSprite;
    bool _suscribed;

    void Awake()
    {
        _defaultSprite = DefaultImage.sprite;
    }

    void OnEnable()
    {
        PrepareCheckRV();
    }

    /// <summary>
    /// Checks now, then every second while shown.
    /// </summary>
    void PrepareCheckRV()
    {
        DoCheckRV();
        _currentTween = DOVirtual.DelayedCall(1f, () => OnRVReady(AASauce.IsRewardedVideoAvailable())).SetLoops(-1, LoopType.Restart);
    }

    /// <summary>
    /// While no video is ready the button shows the loading sprite (and can't be clicked).
    /// </summary>
    void DoCheckRV()
    {
        var ready = AASauce.IsRewardedVideoAvailable();
        DefaultImage.sprite = ready ? _defaultSprite : LoadingSprite;
        if (HandleInteractivity)
            RVButton.interactable = ready;
    }

    void OnDisable()
    {
        _currentTween.Kill();
    }

    /// <summary>
    /// The success flag is ignored, so every ready notification runs DoCheckRV, whose body is empty
    /// here.
    /// </summary>
    private void OnRVReady(bool success)
    {
        DoCheckRV();
    }
}
