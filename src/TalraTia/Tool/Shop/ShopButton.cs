/*
 * Opens the shop screen and shows a notification when an item can be bought. Awake caches the Shop
 * singleton, and OnEnable then reads its items, so Shop.Instance must already be set when this
 * object wakes. DisplayShop enables the canvas, raises the open event, refreshes the shop and
 * turns to the current category's page.
 */
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.Shop
{
    public class ShopButton : MonoBehaviour
    {
        [SerializeField] private CurrentLevel currentLevel;
        [SerializeField] private GlobalBool gameHasStarted;
        [SerializeField] private TalroDor.Internal.SOEvent.AAGameEventBool onOpen;

        public TextMeshProUGUI text;
        public GameObject Notification;

        [SerializeField] private Canvas canvas;
        public GraphicRaycaster graphicRaycaster;


        public CategoryData category
        {
            get => shop.currentCategory;
        }
        
        private Shop shop;
        private bool initialized;

        public void DOEnableCanvas()
        {
            canvas.enabled = true;
            // Clicks stay blocked until the sequence's callback turns the raycaster back on.
            graphicRaycaster.enabled = false;

            Sequence sequence = DOTween.Sequence();
            canvas.transform.localScale = Vector3.one;

            sequence.AppendCallback((() => graphicRaycaster.enabled = true));
        }


        void OnEnable()
        {
            RefreshNotification();
        }

        private void Awake()
        {
            shop = Shop.Instance;
        }

        /// <summary>
        /// Opens the shop on its category, each element showing its item's state.
        /// </summary>
        public void DisplayShop()
        {
            DOEnableCanvas();
            onOpen.Raise(true);
            shop.Refresh();
            // The page index is the category's position in shop.categories; the third category
            // gives page 2.
            ShopCategoryScrolling.Instance.OnPageChanged(shop.categories.IndexOf(category), true);
        }


        /// <summary>
        /// The notification shows while a skin not owned can be bought with the coins held.
        /// </summary>
        void RefreshNotification()
        {
            // An empty item list makes Exists false, so the notification is hidden.
            Notification.SetActive(shop.items.Exists(_skin => !_skin.IsUnlocked && _skin.payment is PaymentCurrency && _skin.payment.IsAvailable));
        }

        

        public void ShowButton()
        {
            gameObject.SetActive(true);
        }

        public void HideButton()
        {
            gameObject.SetActive(false);
        }
    }
}
