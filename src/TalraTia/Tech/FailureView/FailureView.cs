using TMPro;
using UnityEngine;

namespace TalraTia.Tech.FailureView
{
    /// <summary>
    /// The view telling the player that something failed, with its localized message.
    /// </summary>
    public class FailureView : View<FailureView>
    {
        public TMP_Text message;

        /// <summary>
        /// Shows the message; with autoClose the view hides itself after 3 s, else it stays until
        /// its close button hides it.
        /// </summary>
        public void Open(FailureMessage.Localize failure, bool autoClose)
        {
            message.text = I2.Loc.LocalizationManager.GetTranslation("Failure/" + failure);
            Show();
            if (autoClose) Invoke(nameof(Hide), 3f);
        }
    }
}
