using TalroDor.Internal.Ad;
using TalroDor.Internal.Utils;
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
    }

    void OnEnable()
    {
    }

    void PrepareCheckRV()
    {
    }

    void DoCheckRV()
    {
    }

    void OnDisable()
    {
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
