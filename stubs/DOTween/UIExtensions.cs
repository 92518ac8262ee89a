// Stand-in for DOTween's UI and TextMesh Pro shortcuts (DOTweenModuleUI, ShortcutExtensionsTMPText):
// DOColor/DOFade on Graphic (Image, Text, TMP texts), DOFillAmount, CanvasGroup.DOFade,
// RectTransform.DOAnchorPos(X/Y) and DOSizeDelta, TMP_Text.DOText. The target is the component.
using System;
using System.Text;
using DG.Tweening.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color> DOColor(this Graphic target, Color endValue, float duration) =>
            DOTween.Create(() => target.color, c => target.color = c, endValue, duration, target);

        public static TweenerCore<float> DOFade(this Graphic target, float endValue, float duration) =>
            DOTween.Create(() => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, target);

        public static TweenerCore<float> DOFillAmount(this Image target, float endValue, float duration) =>
            DOTween.Create(() => target.fillAmount, v => target.fillAmount = v, Mathf.Clamp01(endValue), duration, target);

        public static TweenerCore<float> DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Create(() => target.alpha, a => target.alpha = a, endValue, duration, target);

        public static TweenerCore<Vector2> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.Create(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, target);

        public static TweenerCore<float> DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            DOTween.Create(() => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration, target);

        public static TweenerCore<float> DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            DOTween.Create(() => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration, target);

        public static TweenerCore<Vector2> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.Create(() => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, target);

        /// <summary>Writes endValue in from the left. The part not yet written keeps the old text or, when
        /// scrambling, shows characters of the scramble set (deterministic, changing as it goes).</summary>
        public static TweenerCore<string> DOText(this TMP_Text target, string endValue, float duration, ScrambleMode scrambleMode = ScrambleMode.None)
        {
            var t = DOTween.Create(() => target.text, s => target.text = s, endValue ?? "", duration, target);
            t.lerp = (from, to, k) =>
            {
                if (k >= 1) return to;
                int n = Math.Max(0, Math.Min(to.Length, (int) (to.Length * k)));
                if (scrambleMode == ScrambleMode.None) return to.Substring(0, n) + (from.Length > n ? from.Substring(n) : "");
                string set = scrambleMode == ScrambleMode.Numerals ? "0123456789" : "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
                var sb = new StringBuilder(to, 0, n, to.Length);
                // DOTween picks scramble characters at random, but here each character comes from
                // its index and the progress, so the same k always gives the same text. For
                // example, with Numerals and k = 0.5, index 3 gives (3*7 + 498) % 10 = 9, so '9'.
                for (int i = n; i < to.Length; i++) sb.Append(set[(i * 7 + (int) (k * 997)) % set.Length]);
                return sb.ToString();
            };
            return t;
        }
    }
}
