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

        private void Awake()
        {
            instance = this;
        }

        public void OpenNoInternetTextView()
        {
            noInternetTextView.SetActive(true);
        }
    }
}
