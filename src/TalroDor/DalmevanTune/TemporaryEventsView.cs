/*
 * Plays the announcement for a launched temporary event as one DOTween sequence. The panel slides
 * in and the FX selector shows the event icon while the FX canvas pulses. The banner then slides
 * left with its mask and icon docks while moving and shrinking toward the play button, and the
 * panel slides out. At the end it raises OnAnimationDone with the same type and first-show flag.
 * Each new refresh first ends any running sequence.
 */
namespace TalroDor.DalmevanTune
{
    using TalroDor.Internal;
    using DG.Tweening;
    using Sirenix.OdinInspector;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public partial class TemporaryEventsView : MonoBehaviour
    {
        public GameObject VisualParentDock;

        public TemporaryEventItemSelector FXItemSelector;
        public CanvasGroup FXCanvas;
        public TextMeshProUGUI TitleText;
        public TextMeshProUGUI EventText;
        public RectTransform PlayButtonReference;
        public RectTransform ShopButtonReference;

        public TalroDor.Internal.SOEvent.AAGameEventTemporaryEventTypeBool OnAnimationDone;

        [Title("BANNER")] [InlineEditor] public UnityEngine.UI.ProceduralImage.ProceduralImage Banner;
        public Image BannerMask;
        public TemporaryEventItemSelector BannerItemSelector;

        private Sequence _anim;

        // -- UNITY LIFECYCLE
        private void Awake()
        {
            CancelAnimation();
        }

        public void OnTemporaryEventRefreshed(TemporaryEventType type, bool firstShow)
        {
            CancelAnimation();
            // Total length is 0.15 + 1.5 + 0.5 + 0.8 + 0.4 + 0.5, which is 3.85 seconds before
            // OnAnimationDone is raised.
            _anim = DOTween.Sequence();

            _anim.Append(VisualParentDock.transform.DOLocalMove(Vector3.zero, 0.15f));

            _anim.AppendCallback(() => FXItemSelector.Setup(type));
            // Three pulses, each 0.25 seconds up and 0.25 seconds back to 1.
            _anim.Append(FXCanvas.DOFade(1.5f, 0.25f));
            _anim.Append(FXCanvas.DOFade(1f, 0.25f));
            _anim.Append(FXCanvas.DOFade(1.5f, 0.25f));
            _anim.Append(FXCanvas.DOFade(1f, 0.25f));
            _anim.Append(FXCanvas.DOFade(1.5f, 0.25f));
            _anim.Append(FXCanvas.DOFade(1f, 0.25f));

            // ---
            _anim.AppendInterval(0.5f);

            // Sets up the banner's icon just before it starts to move.
            _anim.AppendCallback(() => ShowBanner(type));

            _anim.Append(Banner.transform.DOLocalMove(Banner.transform.localPosition + Vector3.left * 1169, 0.8f));
            // Join runs these moves alongside the banner's slide, so the mask and all three icon
            // docks shift the same 1169 units over the same 0.8 seconds.
            _anim.Join(BannerMask.transform.DOLocalMove(BannerMask.transform.localPosition + Vector3.left * 1169, 0.8f));
            _anim.Join(BannerItemSelector.GoldDock.transform.DOLocalMove(BannerItemSelector.GoldDock.transform.localPosition + Vector3.left * 1169, 0.8f));
            _anim.Join(BannerItemSelector.SpeedDock.transform.DOLocalMove(BannerItemSelector.SpeedDock.transform.localPosition + Vector3.left * 1169, 0.8f));
            _anim.Join(BannerItemSelector.SkinDock.transform.DOLocalMove(BannerItemSelector.SkinDock.transform.localPosition + Vector3.left * 1169, 0.8f));
            
            _anim.Join(Banner.transform.DOLocalMove(PlayButtonReference.localPosition, 0.8f)).SetEase(Ease.InSine);
            _anim.Join(Banner.transform.DOScale(0.62f, 0.8f));

            // Slides the whole panel 2300 units to the right to take it off screen.
            _anim.Append(VisualParentDock.transform.DOLocalMove(Vector3.right * 2300, 0.4f));

            _anim.AppendInterval(0.5f);
            _anim.AppendCallback(() => {OnAnimationDone.Raise(type, firstShow); CancelAnimation();});
        }

        public void CancelAnimation()
        {
            // Kill(true) completes the sequence before killing it, so the tweened objects end at
            // their final values instead of stopping partway.
            _anim?.Kill(true);
        }
    }
}
