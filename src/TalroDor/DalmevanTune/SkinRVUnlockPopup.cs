using System.Diagnostics;
using DG.Tweening;
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.UI;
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
            Root.SetActive(false);
        }

        /// <summary>
        /// Offers the skin for a rewarded video; "no thanks" shows after NoThanksTimer seconds.
        /// </summary>
        public void ShowSkinToBuy(Skin s)
        {
            _currentSkin = s;
            iconSkinImage.sprite = s.icon;
            Root.SetActive(true);
            NoThanksButton.SetActive(false);
            DOVirtual.DelayedCall(NoThanksTimer, () => NoThanksButton.SetActive(true));
        }

        private void LoadNextLevel(float timer)
        {
            if (_loading)
                return;
            _loading = true;
            DOVirtual.DelayedCall(timer, LoadNextLevelInstantaneously);
        }

        private void LoadNextLevelInstantaneously()
        {
            Root.SetActive(false);
            onClickedNextLevelButton.Raise();
        }

        public void OnNoThanksClicked()
        {
            LoadNextLevelInstantaneously();
        }

        public void OnClaimClicked()
        {
            AASauce.ShowRewardedVideo(OnRvSuccess, "skin_progression");
        }

        /// <summary>
        /// A video watched to the end unlocks the skin, shown by the unlock panel; closing it goes on
        /// to the next level. Otherwise the offer stays.
        /// </summary>
        private void OnRvSuccess(bool isSuccess)
        {
            if (!isSuccess)
                return;
            Shop.Instance.UnlockWithVirtualMoney(_currentSkin);
            SpriteUnlockPanel.Instance.Show(_currentSkin.icon, _currentSkin.itemName, () => LoadNextLevel(NoThanksTimer));
        }
    }
}
