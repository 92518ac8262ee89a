/*
 * Big-text panel reached through the static instance: Show sets the text and colour, grows the
 * panel from 0.1 to full scale over one second, then hides it and calls onCompleted.
 */
using TalroDor.Internal.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    public class UITextBigEvent : UIPanelInterface
    {
        public static UITextBigEvent instance;

        public TextMeshProUGUI text;

        private void Awake()
        {
            instance = this;
        }

        public void Show(string _text, Color color, System.Action onCompleted = null)
        {
            Show();

            text.text = _text;
            text.color = color;

            gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

            gameObject.transform.DOScale(1, 1f).onComplete += () =>
            {
                Hide(1.2f);

                // An empty 1.2 s sequence times the callback, so it fires about 2.2 s after Show.
                var seq = DOTween.Sequence();
                seq.AppendInterval(1.2f);
                seq.onComplete += () =>
                {
                    onCompleted?.Invoke();
                };
            };
        }
    }
}
