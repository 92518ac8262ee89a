/*
 * Animates one star built from two fill images, a white outline and a yellow fill, with scale
 * punches around them. StarsPanel drives it by forcing the yellow amount, by calling Init or Show,
 * or by toggling the yellow. All timings and scales come from a serialized StarPanelSettings
 * asset.
 */
using TalroDor.Internal.Settings.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public class StarElement : MonoBehaviour
    {
        [SerializeField] private StarPanelSettings settings;

        [SerializeField] private Image emptyWhite;
        [SerializeField] private Image fullYellow;

        private bool isCompleted;

        public void ForceFullYellowValue(float v)
        {
            fullYellow.fillAmount = v;
        }

        /// <summary>
        /// Init and Show both start here, with both fills empty and the star at its initial scale.
        /// </summary>
        private void Setup()
        {
            transform.localScale = settings.charInitialScale;
            emptyWhite.fillAmount = 0f;
            fullYellow.fillAmount = 0f;
        }

        public void Init()
        {
            Setup();
        }

        public void Show(float delay)
        {
            Setup();

            var starScaleDuration = settings.starScaleDuration + 0.1f;

            // The white fills after the delay; when it finishes, the star scales up after that
            // same delay again, then returns to its initial scale 0.1s later.
            emptyWhite.DOFillAmount(1f, settings.empty_FullDuration)
                .SetDelay(delay).OnComplete(() =>
                {
                    transform.DOScale(settings.starScale, starScaleDuration).SetDelay(delay)
                        .SetEase(settings.starScaleAnim).OnComplete(
                            () => { transform.DOScale(settings.charInitialScale, starScaleDuration).SetDelay(0.1f); });
                });

            // The yellow starts halfway through the white fill: a delay of 0.2 and an
            // empty_FullDuration of 0.4 start it at 0.4.
            delay += settings.empty_FullDuration / 2f;

            fullYellow.DOFillAmount(1f, settings.director_FullDuration).SetEase(Ease.OutExpo).SetDelay(delay)
                .OnComplete(() => { transform.DOPunchScale(Vector3.one * 0.2f, 0.3f, 3, 0); });
        }

        public void SetValue(int count)
        {
           
            emptyWhite.fillAmount = 1f;
            // Image clamps fillAmount to 0..1, so an int count of 2 shows the star as full.
            fullYellow.fillAmount = count;
            
        }

        public void AnimFullYellow()
        {
            // Any yellow drains the star to empty, and none fills it; StarsPanel forces the yellow
            // to 0 before a fill and to 1 before a drain.
            if (fullYellow.fillAmount>0)
            {
                AnimOutFullYellow();
                return;
            }
            fullYellow.DOFillAmount(1f, settings.director_FullDuration).OnComplete(() => { transform.DOPunchScale(Vector3.one * 0.2f, 0.3f, 3, 0); });
        }


        private void AnimOutFullYellow()
        {
            fullYellow.DOFillAmount(0f, settings.director_FullDuration).OnComplete(() => { transform.DOPunchScale(Vector3.one * 0.2f, 0.3f, 3, 0); });

        }

    }
}
