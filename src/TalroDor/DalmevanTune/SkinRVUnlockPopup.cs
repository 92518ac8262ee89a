using System.Diagnostics;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.CrossSell;
using TalraTia.Tech.Items;
using TalraTia.Tool.Shop;
using Debug = UnityEngine.Debug;

namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// Root, SkinDock, Rotation and NoThanksButton are public, so Unity serializes them and they
    /// are assigned in the inspector.
    /// </summary>
    public class SkinRVUnlockPopup : MonoBehaviour
    {
        public const int NoThanksTimer = 1;
        public Image iconSkinImage;
        public GameObject Root;
        public Transform SkinDock;
        public RotateObject Rotation;
        public GameObject NoThanksButton;
        /// <summary>
        /// Private but marked SerializeField, so the event asset is set in the inspector, not in
        /// code.
        /// </summary>
        [SerializeField] AAGameEvent onClickedNextLevelButton;
        private bool _loading;
        private Skin _currentSkin;

        private void Awake()
        {
        }

        public void ShowSkinToBuy(Skin s)
        {
        }

        private void LoadNextLevel(float timer)
        {
        }

        private void LoadNextLevelInstantaneously()
        {
        }

        public void OnNoThanksClicked()
        {
        }

        public void OnClaimClicked()
        {
        }

        private void OnRvSuccess(bool isSuccess)
        {
        }
    }
}
