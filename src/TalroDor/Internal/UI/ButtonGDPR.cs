namespace TalroDor.Internal.UI
{
    using UnityEngine;

    /// <summary>
    /// A top-left grid element that opens the GDPR consent screen.
    /// </summary>
    public class ButtonGDPR : GridTopLeftElement
    {
        void Start()
        {
        }
        private void OnEnable()
        {
            
        }

        public void OnClicked()
        {
            FindObjectOfType<GDPRHandler>().ShowConsentForm();
        }
    }
}
