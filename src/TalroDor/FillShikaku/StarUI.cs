/*
 * One star in a row of stars, with a number label and a particle effect, animated with DOTween.
 * UpdateStar moves it between a lit state and a dimmed state. The lit state is white, at full
 * scale and with the group fully opaque. The dimmed state is grey, at 0.8 scale and 0.4 alpha,
 * with the label shown or hidden as asked. UpdateStar returns early when the state already
 * matches, so Init has to clear `active` before the first call. When not animating, the durations
 * are zero, so values are set at once.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal;

namespace TalroDor.FillShikaku
{
    public class StarUI : AAMonoBehaviour
    {
        public Image star;
        public CanvasGroup canvasGroup;

        public TextMeshProUGUI text;

        public ParticleSystem particle;

        public bool active;

        /// <summary>
        /// A new star starts inactive, so the first UpdateStar(true) lights it.
        /// </summary>
        public void Init()
        {
            active = false;
        }

        public void UpdateText(int nbSteps)
        {
            text.text = nbSteps.ToString();
        }

        public void HideText()
        {
            // A zero-second tween to scale 0 hides the label at once.
            text.transform.DOScale(0f, 0f);
            HideParticle();
        }
        
        public void ShowText()
        {
            // OutBack overshoots on the way up, then settles at 1.35 rather than 1.
            text.transform.DOScale(1.35f, 0.6f).SetEase(Ease.OutBack);
            ShowParticle();
        }

        public void BumpAnimation()
        {
            // Any running scale tween is killed first, so it cannot fight the jump to 1.4 and the
            // 0.2s shrink back to 1.
            star.transform.DOKill();
            star.transform.localScale = Vector3.one * 1.4f;
            star.transform.DOScale(1, 0.2f).SetEase(Ease.OutQuad);
        }

        public void HideParticle()
        {
            particle.Stop();
            particle.Clear();
        }

        public void ShowParticle()
        {
            particle.Play();
        }

        public void UpdateStar(bool activate, bool animate = false, bool hideText = false)
        {
            // Asking for the current state does nothing, so repeated calls do not replay the
            // animation.
            if (active == activate)
                return;

            active = activate;

            if (active)
            {
                star.transform.DOScale(1f, animate ? 0.25f : 0f).SetEase(Ease.OutBack);
                if (animate)
                {
                    canvasGroup.DOFade(1, 0.1f);
                    star.color = Color.yellow;
                    star.DOColor(Color.white, 0.4f);

                    ShowText();

                    // This cancels the tween started above and replaces it with a pop from 1.6
                    // down to 1. A second tween, delayed by 0.25s, holds the scale at 1.
                    star.transform.DOKill();
                    star.transform.localScale = Vector3.one * 1.6f;
                    star.transform.DOScale(1, 0.23f).SetEase(Ease.OutQuad)
                        .OnComplete(() =>
                            star.transform.DOScale(1f, 0.2f).SetEase(Ease.OutQuad).SetDelay(0.25f));
                }
                else
                {
                    star.color = Color.white;
                    // In this branch animate is false, so the duration is 0 and the scale snaps to
                    // 1.
                    star.transform.DOScale(1f, animate ? 0.2f : 0f).SetEase(Ease.OutQuad);
                }
            }
            else
            {
                star.color = new Color(0.51f, 0.51f, 0.51f);
                star.transform.DOScale(0.8f, animate ? 0.2f : 0f).SetEase(Ease.OutQuad);
                canvasGroup.DOFade(0.4f, animate ? 0.2f : 0f);
                // With hideText false, a dimmed star still pops its label and plays its particles.
                if(!hideText)
                    ShowText();
                else
                    HideText();
            }
        }
    }
}
