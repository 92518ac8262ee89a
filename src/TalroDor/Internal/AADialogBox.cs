using System.Collections;
using TMPro;
using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The AA SDK's messages to the player. The static instance is set in Awake.
    /// </summary>
    public class AADialogBox : MonoBehaviour
    {
        public static AADialogBox instance;

        /// <summary>
        /// The view telling the player that there is no connection, e.g. after a rewarded video
        /// failed.
        /// </summary>
        public GameObject noInternetTextView;

        /// <summary>
        /// The dialog box and its texts, e.g. after an ad failed to show.
        /// </summary>
        public GameObject dialogBox;
        public TMP_Text dialogTitle;
        public TMP_Text dialogMessage;

        private void Awake()
        {
            instance = this;
        }

        public void OpenNoInternetTextView()
        {
            noInternetTextView.SetActive(true);
        }

        /// <summary>
        /// Opens the dialog box with the "title" and the "message" of the table.
        /// </summary>
        public void OpenDialogBox(Hashtable content)
        {
            dialogTitle.text = (string) content["title"];
            dialogMessage.text = (string) content["message"];
            dialogBox.SetActive(true);
        }
    }
}
