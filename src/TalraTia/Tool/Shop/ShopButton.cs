using TalroDor.Internal;
using TalroDor.Internal.Settings;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalraTia.Tool.Shop
{
    public class ShopButton : MonoBehaviour
    {
        [SerializeField] private CurrentLevel currentLevel;
        [SerializeField] private GlobalBool gameHasStarted;
        [SerializeField] private SOEvent.AAGameEventBool onOpen;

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
            // Input stays off while the canvas opens, so taps cannot reach the shop before the
            // sequence has run.
            graphicRaycaster.enabled = false;

            Sequence sequence = DOTween.Sequence();
            canvas.transform.localScale = Vector3.one;

            // This callback is the sequence's only step, so input comes back when DOTween plays
            // it, not during this call.
            sequence.AppendCallback((() => graphicRaycaster.enabled = true));
        }


        void OnEnable()
        {
        }

        private void Awake()
        {
        }

        public void DisplayShop()
        {
        }


        void RefreshNotification()
        {
        }

        

        public void ShowButton()
        {
        }

        public void HideButton()
        {
        }
    }
}
