// Stand-in for the consent SDK's GDPR consent form: there is no consent server here. Show puts
// the form over the game, a canvas "ConsentForm" with its question (ConsentText) and two buttons,
// ConsentAcceptButton and ConsentDeclineButton; a click closes the form and gives the answer to
// the game, which keeps it.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Consent
{
    public static class ConsentForm
    {
        static GameObject form;

        /// <summary>
        /// Shows the form, unless it is already shown; onAnswered gets true when the player
        /// consents.
        /// </summary>
        public static void Show(Action<bool> onAnswered)
        {
            if (form != null)
                return;
            form = new GameObject("ConsentForm", typeof(RectTransform));
            form.AddComponent<Canvas>();
            form.AddComponent<GraphicRaycaster>();
            var text = new GameObject("ConsentText", typeof(RectTransform));
            text.transform.SetParent(form.transform, false);
            text.AddComponent<TextMeshProUGUI>().text = "We and our partners use your data to show you personalised ads. Do you agree?";
            Answer("ConsentAcceptButton", true, onAnswered);
            Answer("ConsentDeclineButton", false, onAnswered);
        }

        static void Answer(string name, bool consent, Action<bool> onAnswered)
        {
            var button = new GameObject(name, typeof(RectTransform));
            button.transform.SetParent(form.transform, false);
            button.AddComponent<Button>().onClick.AddListener(() =>
            {
                UnityEngine.Object.Destroy(form);
                form = null;
                Console.Error.WriteLine("[Consent] " + (consent ? "accepted" : "declined"));
                onAnswered(consent);
            });
        }
    }
}
