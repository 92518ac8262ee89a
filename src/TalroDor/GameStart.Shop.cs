using System.Collections.Generic;
using TalroDor.DalmevanTune;
using TalroDor.FillShikaku;
using TalroDor.Internal;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Sound;
using TalroDor.Internal.UI;
using TalraTia.Tech.Items;
using TalraTia.Tool.Shop;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor
{
    public static partial class GameStart
    {
        static CategoryData _shopCategory;
        static PaymentCurrency _skinPrice;
        static AAGameEventSkin _onSkinUpdated, _onSkinProgressionReady;

        /// <summary>
        /// The shop's data, made at the first game scene of a run (its prices are in the coins): one
        /// category of skins with blank pictures, in subcategories by how they are unlocked (200
        /// coins, a video, coming soon) and a subcategory of bundles, whose starter pack gives Blue
        /// and 300 coins for 500, once (the times bought are kept); the page that shows a category, and its elements.
        /// </summary>
        static void ShopAssets(Currency coins)
        {
            _skinPrice = Asset<PaymentCurrency>("SkinPrice");
            _skinPrice.currency = coins;
            _skinPrice.price = 200;
            var rv = Asset<PaymentRV>("PaymentRV");
            var soon = Asset<PaymentComingSoon>("PaymentComingSoon");
            soon.message = "Coming soon";
            SubCategorySkinData Skins(string name, Payment payment, params string[] skins)
            {
                var sub = Asset<SubCategorySkinData>(name);
                sub.skins = new List<Skin>();
                foreach (var skinName in skins)
                {
                    var skin = Asset<Skin>(skinName);
                    skin.itemName = skinName;
                    skin.icon = new Sprite { name = skinName };
                    skin.payment = payment;
                    sub.skins.Add(skin);
                }
                return sub;
            }
            var coinSkins = Skins("Coins", _skinPrice, "Red", "Blue", "Green");
            var pack = Asset<Bundle>("StarterPack");
            pack.itemName = pack.packName = "Starter pack";
            pack.maxAmount = 1;
            pack.currentAmount = PlayerPrefs.GetInt(pack.name + "_currentAmount");
            var packPrice = Asset<PaymentCurrency>("StarterPackPrice");
            packPrice.currency = coins;
            packPrice.price = 500;
            pack.payment = packPrice;
            pack.content = new List<PackContent> { new PackContent(coinSkins.skins[1], 1), new PackContent(coins, 300) };
            var bundles = Asset<SubCategoryBundleData>("Bundles");
            bundles.bundles = new List<Bundle> { pack };
            _shopCategory = Asset<CategoryData>("Skins");
            _shopCategory.subCategories = new List<SubCategoryData> { coinSkins, Skins("Videos", rv, "Gold", "Neon"), Skins("Soon", soon, "Crystal"), bundles };
            _shopCategory.paymentCurrency = _skinPrice;
            _shopCategory.payment = rv;
            _onSkinUpdated = Asset<AAGameEventSkin>("onSkinUpdated");
            _onSkinProgressionReady = Asset<AAGameEventSkin>("OnSkinProgressionReadyEvent");

            var page = Engine.NewPrefab("ShopPage");
            page.AddComponent<RectTransform>();
            var visual = _shopCategory.categoryPrefab = page.AddComponent<CategoryVisual>();
            var grid = page.AddComponent<DynamicGridLayoutGroupCanvas>();
            grid.gridLayoutGroup = page.AddComponent<GridLayoutGroup>();
            grid.containerRectTransform = (RectTransform) page.transform;
            grid.line = 10;
            grid.column = 1;
            visual.titlePrefab = Engine.NewPrefab("ShopTitle").AddComponent<TextMeshProUGUI>();
            var dots = Engine.NewPrefab("SubCategoryDots").AddComponent<SubCategoryDotsZone>();
            dots.canvasGroup = dots.gameObject.AddComponent<CanvasGroup>();
            dots.textButtonCategories = new List<TextMeshProUGUI>();
            visual.dotsZonePrefab = dots;
            var buy = visual.currencyElementPrefab = ShopElement<PaymentButton>();
            buy.button = Part<Button>(buy.gameObject, "BuyButton");
            buy.button.onClick.AddListener(buy.Purchase);
            buy.priceText = Part<TextMeshProUGUI>(buy.button.gameObject, "BuyPrice");
            var video = visual.rvElementPrefab = ShopElement<PaymentPicker>();
            var videoButton = Part<RVOnlyButton>(video.gameObject, "RVButton");
            videoButton.buttonPicker = videoButton.gameObject.AddComponent<Button>();
            videoButton.buttonPicker.onClick.AddListener(videoButton.ShowRewardedVideo);
            Part<TextMeshProUGUI>(videoButton.gameObject, "RVText").text = "Watch a video";
            visual.otherElementPrefab = ShopElement<PaymentPicker>();
            Part<TextMeshProUGUI>(visual.otherElementPrefab.gameObject, "ShopItemMessage").text = soon.message;
        }

        /// <summary>
        /// A shop element: its item's name and state, a button that equips an owned skin.
        /// </summary>
        static T ShopElement<T>() where T : PaymentPicker
        {
            var element = Engine.NewPrefab("ShopItem");
            element.AddComponent<RectTransform>();
            var picker = element.AddComponent<T>();
            element.AddComponent<Button>().onClick.AddListener(picker.Equip);
            element.AddComponent<ButtonOnClickedSound>();
            picker.text = Part<TextMeshProUGUI>(element.gameObject, "ShopItemText");
            return picker;
        }

        /// <summary>
        /// The shop and the skins: the shop's canvas (closed until its button on the home page, with
        /// the notification that a skin can be bought and, while the skin event runs, its time left
        /// and a random skin not owned, opens it) with its category tabs, its pages
        /// and their dots; the cheat buttons that unlock or lock every skin; the banner in the level
        /// that shows the skin equipped; on the success panel, the progression toward the next skin
        /// and the offer of that skin for a video when it is reached, with the panel that shows a
        /// skin unlocked; and the popup that shows a skin bought in the shop.
        /// </summary>
        static void BuildShop()
        {
            var coins = RewardManagerSettings.instance.currency;
            if (_skinPrice == null || _skinPrice.currency != coins)
                ShopAssets(coins);

            var canvas = UI<Canvas>("ShopCanvas", null);
            canvas.gameObject.SetActive(false);
            canvas.enabled = false;
            var raycaster = canvas.gameObject.AddComponent<GraphicRaycaster>();
            var shop = canvas.gameObject.AddComponent<Shop>();
            shop.categories = new List<CategoryData> { _shopCategory };
            var tabs = UI<ShopCategoryScrolling>("ShopTabs", canvas.transform);
            tabs.CategorySelection = UI<RectTransform>("CategorySelection", tabs.transform);
            tabs.CategoryPositions = new List<RectTransform> { UI<RectTransform>("CategoryPosition", tabs.transform) };
            tabs.CategoryTexts = new List<TextMeshProUGUI> { Text(tabs.transform, "CategoryText") };
            tabs.CategoryTexts[0].text = _shopCategory.name;
            tabs.LeftButton = Button("ShopLeftArrow", tabs.transform, tabs.OnLeftArrowClicked);
            tabs.RightButton = Button("ShopRightArrow", tabs.transform, tabs.OnRightArrowClicked);
            shop.scrollRect = UI<ScrollRect>("ShopPages", canvas.transform);
            shop.scrollRect.content = UI<RectTransform>("ShopPagesContent", shop.scrollRect.transform);
            shop.subCategoryDotsZoneParent = UI<RectTransform>("ShopDots", canvas.transform);
            Engine.SetField(shop, "onSkinUpdated", _onSkinUpdated);
            Button("CloseShopButton", canvas.transform, () => canvas.enabled = false);
            canvas.gameObject.SetActive(true);

            var home = GameObject.Find("HomePage").transform;
            var shopButton = new GameObject("ShopButton", typeof(RectTransform));
            shopButton.SetActive(false);
            shopButton.transform.SetParent(home, false);
            var display = shopButton.AddComponent<ShopButton>();
            shopButton.AddComponent<Button>().onClick.AddListener(display.DisplayShop);
            shopButton.AddComponent<ButtonOnClickedSound>();
            Engine.SetField(display, "canvas", canvas);
            display.graphicRaycaster = raycaster;
            Engine.SetField(display, "onOpen", Asset<AAGameEventBool>("onShopOpen"));
            display.Notification = Text(shopButton.transform, "ShopNotification").gameObject;
            display.Notification.GetComponent<TextMeshProUGUI>().text = "A skin to buy";
            var skinEvent = shopButton.AddComponent<ShopTemporaryEventsHandler>();
            skinEvent.TriggeredEvents = new List<TemporaryEventType> { TemporaryEventType.RandomSkins };
            skinEvent.TimerDock = UI<RectTransform>("ShopEventTimerDock", shopButton.transform).gameObject;
            skinEvent.Timer = Text(skinEvent.TimerDock.transform, "ShopEventTimer");
            skinEvent.SkinIcon = UI<Image>("ShopEventSkin", skinEvent.TimerDock.transform);
            Listen<AAGameEventListenerTemporaryEventTypeBool>(shopButton, _onTemporaryEventAnimationDone,
                Calls<UnityEventTemporaryEventTypeBool, TemporaryEventType, bool>(skinEvent.OnTemporaryEventRefreshed));
            shopButton.SetActive(true);
            BuildMetaButtons(home, display, canvas.gameObject);
            var cheats = home.gameObject.AddComponent<SkinCheatButton>();
            Button("UnlockAllSkinsButton", home, cheats.OnUnlockAllSkinsClicked);
            Button("LockAllSkinsButton", home, cheats.OnLockAllSkinsClicked);
            var toggle = UI<ButtonUnlockLockAllSkins>("UnlockLockAllSkinsButton", home);
            toggle.gameObject.AddComponent<Button>().onClick.AddListener(toggle.OnClickedButtonUnlockLockAllSkins);

            var banner = UI<GameplaySkinsBanner>("SkinBanner", Object.FindObjectOfType<UIPanelInGame>().transform);
            var bannerText = Text(banner.transform, "SkinBannerText");
            bannerText.gameObject.SetActive(false);
            Engine.SetField(banner, "m_BannerText", bannerText);
            Engine.SetField(banner, "m_Animator", banner.gameObject.AddComponent<Animator>());
            Listen<AAGameEventListenerSkin>(banner.gameObject, _onSkinUpdated, Calls<UnityEventSkin, Skin>(skin =>
            {
                banner.SetBannerText("Skin: " + skin.itemName);
                banner.Display(true);
            }));

            BuildSkinProgression();
            BuildNewItemPopup();
        }

        /// <summary>
        /// The handler that shows the free chest's button (built with the chests) with the shop's
        /// and the wheel's buttons from level 3 and the third day of play (the shop and the wheel from their levels, 3); it hides itself
        /// until the game manager has started.
        /// </summary>
        static void BuildMetaButtons(Transform home, ShopButton shopButton, GameObject listener)
        {
            var freeChest = Object.FindObjectOfType<FreeChestButton>(true);
            var handlerObject = new GameObject("ButtonMetasVisibility");
            handlerObject.SetActive(false);
            var metas = handlerObject.AddComponent<ButtonMetasVisibilityHandler>();
            metas.shopButton = shopButton;
            metas.buttonWOF = Object.FindObjectOfType<ButtonWOF>();
            metas.freeChestButton = freeChest;
            handlerObject.SetActive(true);
            Listen<AAGameEventListener>(listener, _onGameManagerStarted, Calls(metas.OnABTestInitialized));
        }

        /// <summary>
        /// On the success panel: the progression view, the offer of the skin reached for a video
        /// (claim, or "no thanks" after a second, both going on to the next level as the reward
        /// panel's next-level event does) and the panel
        /// that shows the skin unlocked until it is closed.
        /// </summary>
        static void BuildSkinProgression()
        {
            var success = Object.FindObjectOfType<UIPanelSuccess>();
            var view = success._SkinProgressionView;
            view.Root = UI<RectTransform>("SkinProgressionRoot", view.transform).gameObject;
            view.ProgressImage = UI<Image>("SkinProgressFill", view.Root.transform);
            view.ProgressImage.type = Image.Type.Filled;
            view.SkinImages = new[] { UI<Image>("NextSkinImage", view.Root.transform) };
            view.Text = Text(view.Root.transform, "SkinProgressText");
            view.OnSkinProgressionReadyEvent = _onSkinProgressionReady;

            var popupObject = new GameObject("SkinRVUnlockPopup", typeof(RectTransform));
            popupObject.SetActive(false);
            popupObject.transform.SetParent(success.panelParent.transform, false);
            var popup = popupObject.AddComponent<SkinRVUnlockPopup>();
            popup.Root = UI<RectTransform>("SkinOffer", popup.transform).gameObject;
            Text(popup.Root.transform, "SkinOfferText").text = "Unlock this skin?";
            popup.iconSkinImage = UI<Image>("SkinOfferImage", popup.Root.transform);
            Button("ClaimSkinButton", popup.Root.transform, popup.OnClaimClicked);
            popup.NoThanksButton = Button("SkinNoThanksButton", popup.Root.transform, popup.OnNoThanksClicked).gameObject;
            Engine.SetField(popup, "onClickedNextLevelButton", Object.FindObjectOfType<UICollectRewardContainer>().OnClickedNextLevelEvent);
            Listen<AAGameEventListenerSkin>(popupObject, _onSkinProgressionReady, Calls<UnityEventSkin, Skin>(popup.ShowSkinToBuy));
            popupObject.SetActive(true);

            var panelObject = new GameObject("SpriteUnlockPanel", typeof(RectTransform));
            panelObject.SetActive(false);
            panelObject.transform.SetParent(success.transform.parent, false);
            var panel = panelObject.AddComponent<SpriteUnlockPanel>();
            var container = UI<RectTransform>("UnlockedSkin", panel.transform).gameObject;
            Text(container.transform, "UnlockedSkinTitle").text = "New skin unlocked!";
            Engine.SetField(panel, "containerGO", container);
            Engine.SetField(panel, "unlockedText", Text(container.transform, "UnlockedSkinName"));
            Engine.SetField(panel, "itemImage", UI<Image>("UnlockedSkinImage", container.transform));
            Engine.SetField(panel, "radialImages", new List<Image>());
            Engine.SetField(panel, "onOpenEvent", Asset<AAGameEventBool>("onSpriteUnlockPanelOpen"));
            Button("CloseUnlockedSkinButton", container.transform, panel.Close);
            panelObject.SetActive(true);
        }

        /// <summary>
        /// The new-item popup: its controller, which keeps the items already shown
        /// (ItemsAlreadyUnlocked) and holds a hidden item for each skin, whose view is its name,
        /// and the panel that shows an item's view until it is closed.
        /// </summary>
        static void BuildNewItemPopup()
        {
            var controller = new GameObject("NewItemController").AddComponent<PanelNewItemUnlockedControllerSO>();
            controller.Set_listItemsAlreadyUnlocked(Asset<GlobalPlayerPrefsListString>("ItemsAlreadyUnlocked"));
            var showcase = new GameObject("NewItemShowcase");
            showcase.SetActive(false);
            showcase.transform.SetParent(controller.transform);
            _shopCategory.DoOnAllItems(skin =>
            {
                var item = new GameObject(skin.name).AddComponent<TalroDor.Internal.Item>();
                item.transform.SetParent(showcase.transform);
                item.gameObjectToShowInUI = Text(item.transform, "NewItemName").gameObject;
                item.gameObjectToShowInUI.GetComponent<TextMeshProUGUI>().text = skin.itemName;
            });

            var panel = UI<PanelNewItemUnlocked>("NewItemPopup", null);
            panel.gameObject.SetActive(false);
            panel.gameObject.AddComponent<Canvas>();
            controller.myGameObject = panel.gameObject;
            var container = UI<RectTransform>("NewItemContainer", panel.transform);
            Engine.SetField(panel, "container", container.gameObject);
            Engine.SetField(panel, "controller", controller);
            Engine.SetField(panel, "text", Text(container.transform, "NewItemText"));
            Engine.SetField(panel, "radialImages", new List<Image> { UI<Image>("NewItemRays", container.transform) });
            Engine.SetField(panel, "objectToShowParent", UI<RectTransform>("NewItemView", container.transform).transform);
            Engine.SetField(panel, "OnCloseUnlockPopup", Asset<AAGameEvent>("OnCloseUnlockPopup"));
            Engine.SetField(panel, "onOpenEvent", Asset<AAGameEventBool>("onNewItemPopupOpen"));
            Button("NewItemCloseButton", container.transform, panel.Close);
            panel.gameObject.SetActive(true);
        }
    }
}
