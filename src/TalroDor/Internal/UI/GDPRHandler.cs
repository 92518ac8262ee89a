namespace TalroDor.Internal.UI
{
    using Consent;
    using UnityEngine;

    public class GDPRHandler : MonoBehaviour
    {
        /// <summary>
        /// Public so the consent button object can be assigned in the inspector.
        /// </summary>
        public GameObject buttonGDPR;

        /// <summary>
        /// The player's answer, kept in PlayerPrefs: 1 when consent is given, 0 when refused; no
        /// key until the player has answered.
        /// </summary>
        public const string PlayerPrefGDPRConsent = "GDPRConsent";

        void Awake()
        {
        }

        void Start()
        {
        }

        public void OnGameManagerHasStarted()
        {
            TestGDPR();
        }

        /// <summary>
        /// Until the player has answered, the consent screen opens by itself at the start of a game.
        /// </summary>
        void TestGDPR()
        {
            if (!PlayerPrefs.HasKey(PlayerPrefGDPRConsent))
                ShowConsentForm();
        }

        /// <summary>
        /// Opens the consent SDK's screen; the player's answer is kept.
        /// </summary>
        public void ShowConsentForm()
        {
            ConsentForm.Show(consent => PlayerPrefs.SetInt(PlayerPrefGDPRConsent, consent ? 1 : 0));
        }

    }
}
