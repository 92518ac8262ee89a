using TalroDor.Common;
using Dalmevan.Meta;
using EnhancedUI.EnhancedScroller;
using TalroDor.DalmevanTune;
using TalroDor.FillShikaku;
using I2.Loc;
using TalroDor.Internal;
using TalroDor.Internal.Localization;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Sound;
using TalroDor.Internal.UI;
using TalraTia.Tool.QuaroVik;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TalroDor
{
    /// <summary>
    /// The start: what Unity's scenes and assets would hold. It creates the assets, registers the
    /// builders of the build scenes (0: loading, 1: game) and loads scene 0.
    /// </summary>
    public static class GameStart
    {
        static AAGameEvent _onUpdate, _onFixedUpdate, _onLoadingPageDone, _onGameManagerStarted, _onMainSceneWillBeReload;
        static AAGameEventBool _onUpdateBool, _onFixedUpdateBool, _onLateUpdate, _gameHasStartedEvent, _onGameWinLose;
        static AAGameEventIntBoolInt _levelCompletedEvent;
        static GlobalBool _gameIsStarted, _useButtonToStart, _displayTextScore;
        static LevelManager _levelManager;
        static MenuManagerSettings _menuManagerSettings;
        static SoundManagerDicoSoundSO _sounds;
        static GlobalPlayerPrefsBool _vibrationEnabled;
        static GameObject _cellPrefab;

        public static void Run()
        {
            var currentLevel = ScriptableObject.CreateInstance<CurrentLevel>();
            Engine.SetField(currentLevel, "m_currentLevel", Asset<GlobalPlayerPrefsInt>("m_currentLevel"));
            Engine.SetField(currentLevel, "levelProgression", Asset<GlobalPlayerPrefsInt>("levelProgression"));
            _onUpdate = Asset<AAGameEvent>("OnUpdate");
            _onFixedUpdate = Asset<AAGameEvent>("OnFixedUpdate");
            _onUpdateBool = Asset<AAGameEventBool>("OnUpdateBool");
            _onFixedUpdateBool = Asset<AAGameEventBool>("OnFixedUpdateBool");
            _onLateUpdate = Asset<AAGameEventBool>("OnLateUpdateManager");
            _onLoadingPageDone = Asset<AAGameEvent>("onLoadingPageFillAmountImageDone");
            _onGameManagerStarted = Asset<AAGameEvent>("onGameManagerStarted");
            _onMainSceneWillBeReload = Asset<AAGameEvent>("onMainSceneWillBeReload");
            _gameHasStartedEvent = Asset<AAGameEventBool>("gameHasStartedEvent");
            _onGameWinLose = Asset<AAGameEventBool>("onGameWinLose");
            _levelCompletedEvent = Asset<AAGameEventIntBoolInt>("levelCompletedEvent");
            _gameIsStarted = Asset<GlobalBool>("gameIsStarted");
            _useButtonToStart = Asset<GlobalBool>("useButtonToStart");
            _useButtonToStart.value = true;
            _displayTextScore = Asset<GlobalBool>("displayTextScore");
            _displayTextScore.value = true;
            _levelManager = ScriptableObject.CreateInstance<LevelManager>();
            var colorManager = ScriptableObject.CreateInstance<FillShikaku.ColorManager>();
            colorManager.colorLevelDictionary = new ColorLevelDictionary
            {
                [1] = new LevelColors
                {
                    boxSelected = Color.yellow,
                    linkBox = new Color(0f, 1f, 1f),
                    numberBox = Color.white,
                    white = Color.white,
                    red = Color.red,
                    boxBlock = Color.gray,
                },
            };
            _menuManagerSettings = ScriptableObject.CreateInstance<MenuManagerSettings>();
            ScriptableObject.CreateInstance<RewardManagerSettings>().useRewardManager = Asset<GlobalBool>("useRewardManager");
            ScriptableObject.CreateInstance<PanelSuccessSettings>();
            var globalVariables = ScriptableObject.CreateInstance<GlobalVariables>();
            globalVariables.freshStart = true;
            globalVariables.levelShowHomeButton = 1;
            globalVariables.levelStartDailyChallenge = 1;
            ScriptableObject.CreateInstance<AASauceSettings>();
            ScriptableObject.CreateInstance<Score>();
            ScriptableObject.CreateInstance<BestScore>();
            var settings = ScriptableObject.CreateInstance<TalroDorSettings>();
            settings.menuManagerSettings = _menuManagerSettings;
            settings.colorManager = colorManager;
            settings.currentLevel = currentLevel;
            _cellPrefab = CellPrefab();
            _sounds = ScriptableObject.CreateInstance<SoundManagerDicoSoundSO>();
            _sounds.dicSound = new SoundFXDictionary { [SoundFX.SOUND_CLICK] = SoundPrefab(SoundFX.SOUND_CLICK, 0.2f) };
            _vibrationEnabled = Asset<GlobalPlayerPrefsBool>("vibrationEnabled");
            Engine.SetField(_vibrationEnabled, "defaultValue", true);
            BuildLeaderboardAssets();
            using (var terms = new System.IO.StreamReader(typeof(GameStart).Assembly.GetManifestResourceStream("I2Languages")))
                Engine.AddResource("I2Languages", new TextAsset(terms.ReadToEnd()));

            Engine.AddScene("Loading", BuildLoading);
            Engine.AddScene("Game", BuildGame);
            Engine.Boot();
        }

        static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        static GameObject CellPrefab()
        {
            var prefab = Engine.NewPrefab("Cell");
            var cell = prefab.AddComponent<Cell>();
            cell.cellRenderer = prefab.AddComponent<SpriteRenderer>();
            cell.selectSprite = new Sprite { name = "box" };
            cell.selectSpriteBlack = new Sprite { name = "box_black" };
            cell.cellRenderer.sprite = cell.selectSprite;
            prefab.AddComponent<BoxCollider2D>();
            var number = Engine.NewPrefab("Number");
            number.transform.SetParent(prefab.transform);
            cell.text = number.AddComponent<TextMeshPro>();
            return prefab;
        }

        /// <summary>
        /// A pooled sound: its source plays a blank clip of that name and length.
        /// </summary>
        static AAAudioSource SoundPrefab(string name, float length)
        {
            var prefab = Engine.NewPrefab(name);
            prefab.AddComponent<AudioSource>().clip = new AudioClip { name = name, length = length };
            return prefab.AddComponent<AAAudioSource>();
        }

        /// <summary>
        /// Scene 0: the sound manager, which stays for the whole run, and the loading page; when its bar is full, LoadNextScene is turned on and loads the
        /// game.
        /// </summary>
        static void BuildLoading()
        {
            var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            Engine.SetField(sound, "_soundManagerDicoSoundSO", _sounds);
            Engine.SetField(new GameObject("OldDeviceDetection").AddComponent<OldDeviceDetection>(), "vibrationEnabled", _vibrationEnabled);

            var canvas = UI<Canvas>("LoadingPage", null);
            var page = canvas.gameObject.AddComponent<UILoadingPage>();
            page.CanvasGroup = canvas.gameObject.AddComponent<CanvasGroup>();
            page.background = UI<Image>("LoadingBackground", canvas.transform);
            page.fillImage = UI<Image>("LoadingBar", canvas.transform);
            page.fillImage.type = Image.Type.Filled;
            page.background.color = page.fillImage.color = new Color(1, 1, 1, 0);
            Engine.SetField(page, "onLoadingPageFillAmountImageDone", _onLoadingPageDone);

            var loadNextScene = new GameObject("LoadNextScene");
            loadNextScene.AddComponent<LoadNextScene>();
            loadNextScene.SetActive(false);
            Listen<AAGameEventListener>(canvas.gameObject, _onLoadingPageDone, Calls(() => loadNextScene.SetActive(true)));
            BuildAnalyticsAndABTests();
            BuildAds();
        }

        /// <summary>
        /// Analytics and A/B tests, at launch: the analytics settings AASauce loads from Resources,
        /// the bootstrapper of the meta modules' analytics observers, and the A/B handler with its
        /// asset, whose flags are named by their remote settings keys.
        /// </summary>
        static void BuildAnalyticsAndABTests()
        {
            var analytics = Engine.NewPrefab(AAAnalytics.fileName).AddComponent<AAAnalytics>();
            analytics.GAME_COUNT = Asset<GlobalPlayerPrefsInt>("GAME_COUNT");
            analytics.GAME_START = Asset<GlobalPlayerPrefsInt>("GAME_START");
            Engine.AddResource(AAAnalytics.fileName, analytics.gameObject);

            new GameObject("AnalyticsBootStrapper").AddComponent<AnalyticsBootStrapper>();

            ScriptableObject.CreateInstance<RemoteConfigDefaultValue>();
            var abTests = ScriptableObject.CreateInstance<ABTestHandlerSO>();
            foreach (var flag in new[] { "_USE_QUEST", "_SHOW_SHOP_PAGE_1", "_SHOW_SHOP_PAGE_2", "_SHOW_SHOP_PAGE_3", "_USE_SOUND",
                         "_USE_NEW_LEVELS", "_USE_SHOP", "_USE_CHEST_ROOM", "_USE_DAILY_GIFT", "_USE_PROGRESSION_SKIN_END",
                         "_USE_WHEEL_OF_FORTUNE", "_USE_CLAIM_WHEEL_BUTTON_MINI_GAME" })
                Engine.SetField(abTests, flag, Asset<GlobalBool>(flag.Substring(1)));
            var handler = new GameObject("ABTestHandler").AddComponent<ABTestHandler>();
            handler._ABTestHandlerSO = abTests;
            handler._levelManager = _levelManager;
            Engine.SetField(handler, "OnABTestInitialized", Asset<AAGameEvent>("OnABTestInitialized"));
        }

        static void BuildGame()
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();

            var ticks = new GameObject("FrameTicks");
            var update = ticks.AddComponent<UpdateManager>();
            Engine.SetField(update, "OnUpdate", _onUpdate);
            Engine.SetField(update, "OnUpdateBool", _onUpdateBool);
            Engine.SetField(update, "gameIsStarted", _gameIsStarted);
            var fixedUpdate = ticks.AddComponent<FixedUpdateManager>();
            Engine.SetField(fixedUpdate, "OnFixedUpdate", _onFixedUpdate);
            Engine.SetField(fixedUpdate, "OnFixedUpdateBool", _onFixedUpdateBool);
            Engine.SetField(fixedUpdate, "gameIsStarted", _gameIsStarted);
            var lateUpdate = ticks.AddComponent<LateUpdateManager>();
            Engine.SetField(lateUpdate, "OnLateUpdateManager", _onLateUpdate);
            Engine.SetField(lateUpdate, "gameIsStarted", _gameIsStarted);

            var page = new GameObject("GamePage", typeof(RectTransform)).AddComponent<GameUI>();
            page.rectTransform = (RectTransform) page.transform;
            page.cellsContainer = new GameObject("Cells");

            var handler = new GameObject("GameManagerEventHandler").AddComponent<GameManagerEventHandler>();
            handler.levelManager = _levelManager;
            Engine.SetField(handler, "onGameManagerStarted", _onGameManagerStarted);
            Engine.SetField(handler, "onMainSceneWillBeReload", _onMainSceneWillBeReload);
            Engine.SetField(handler, "gameHasStartedEvent", _gameHasStartedEvent);
            Engine.SetField(handler, "levelCompletedEvent", _levelCompletedEvent);
            Engine.SetField(handler, "gameHasStarted", _gameIsStarted);
            Listen<AAGameEventListenerBool>(handler.gameObject, _onUpdateBool, Calls<UnityEventBool, bool>(handler.ONUpdate));
            Listen<AAGameEventListenerBool>(handler.gameObject, _onFixedUpdateBool, Calls<UnityEventBool, bool>(handler.ONFixedUpdate));
            Listen<AAGameEventListenerBool>(handler.gameObject, _onGameWinLose, Calls<UnityEventBool, bool>(handler.OnGameWinLose));

            var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
            gameManager.LevelManager = _levelManager;
            gameManager.currentPage = page;
            Engine.SetField(gameManager, "_gameManagerEventHandler", handler);

            var board = new GameObject("Board").AddComponent<Board>();
            board.levelText = Text(page.transform, "LevelText");
            board.selectionText = Text(page.transform, "SelectionText");
            board.cellPrefab = _cellPrefab;
            board.width = 4;
            board.height = 4;
            board.spacing = 0.1f;

            BuildMenus(handler);
            BuildMainMenu();
        }

        /// <summary>
        /// The menu canvas: the in-game panel with its start button, the success and game-over
        /// panels (hidden until the level ends) and the continue popup.
        /// </summary>
        static void BuildMenus(GameManagerEventHandler handler)
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var canvas = UI<Canvas>("MenuManager", null);
            canvas.gameObject.AddComponent<GraphicRaycaster>();
            var menu = canvas.gameObject.AddComponent<MenuManager>();
            menu.settings = _menuManagerSettings;
            menu.canvas = canvas;
            canvas.gameObject.AddComponent<StarsHandler>();
            var panels = canvas.gameObject.AddComponent<PanelManager>();

            var inGame = Panel<UIPanelInGame>("PanelInGame", canvas.transform);
            menu.uiPanelInGame = inGame.gameObject;
            Engine.SetField(inGame, "useButtonToStart", _useButtonToStart);
            var progression = UI<UIProgression>("LevelProgression", inGame.transform);
            Engine.SetField(progression, "textLevel", Text(progression.transform, "LevelNumber"));
            Engine.SetField(inGame, "currentUiProgression", progression);
            inGame.startButton = Button("StartButton", inGame.transform, handler.OnClickedStartButton);
            inGame.startButton.gameObject.SetActive(false);
            var soundButton = UI<Button>("SoundButton", inGame.transform);
            var soundToggle = soundButton.gameObject.AddComponent<UIButtonSound>();
            soundToggle.imageNO = Text(soundButton.transform, "SoundOff").gameObject;
            soundToggle.imageNO.GetComponent<TextMeshProUGUI>().text = "Sound off";
            soundButton.onClick.AddListener(soundToggle.OnClicked);
            BuildHomeButtons(inGame.transform, handler);
            var bestScore = UI<UITextBestScore>("BestScore", inGame.transform);
            Engine.SetField(bestScore, "container", bestScore.gameObject);
            Engine.SetField(bestScore, "textBestScore", Text(bestScore.transform, "BestScoreText"));
            Engine.SetField(bestScore, "displayTextScore", _displayTextScore);

            var success = Panel<UIPanelSuccess>("PanelSuccess", canvas.transform);
            menu.uiPanelSuccess = success;
            success.uiBandeau = Banner("SuccessBanner", success.panelParent.transform, "LevelEnd/Success");
            success.buttonNextLevel = Button("NextButton", success.panelParent.transform, handler.OnClickedNextLevelButtonSuccessUI)
                .gameObject.AddComponent<UIButtonNextLevel>();
            success._SkinProgressionView = UI<SkinProgressionView>("SkinProgression", success.panelParent.transform);
            success.uiButtonReset = UI<UIButtonReset>("ResetButton", success.panelParent.transform);
            success.uiButtonReset.gameObject.SetActive(false);

            var gameOver = Panel<UIPanelGameOver>("PanelGameOver", canvas.transform);
            menu.uiPanelGameOver = gameOver;
            gameOver.uiBandeau = Banner("GameOverBanner", gameOver.panelParent.transform, "LevelEnd/Failure");
            Engine.SetField(gameOver, "retryButton", Button("RetryButton", gameOver.panelParent.transform, handler.OnClickedRetryButtonGameOverUI));
            gameOver.buttonNextLevel = Button("SkipButton", gameOver.panelParent.transform, handler.OnClickedSkipButtonGameOverUI)
                .gameObject.AddComponent<UIButtonNextLevel>();
            gameOver.tutoGameOver = UI<UITutoContainerGameOver>("TutoGameOver", gameOver.panelParent.transform);
            gameOver.tutoGameOver.gameObject.SetActive(false);

            var continueScreen = UI<ContinueScreen>("ContinueScreen", canvas.transform);
            continueScreen.canvasGroup = continueScreen.gameObject.AddComponent<CanvasGroup>();
            continueScreen.fillImageCountdown = UI<Image>("ContinueCountdown", continueScreen.transform);
            continueScreen.fillImageCountdown.type = Image.Type.Filled;
            Button("ReviveButton", continueScreen.transform, continueScreen.OnClickedRevive);
            Button("ContinueSkipButton", continueScreen.transform, continueScreen.OnClickedSkip);
            menu._continueScreen = gameOver.continueScreen = continueScreen;

            Engine.SetField(menu, "canvasGroupsToHideAtAwake", new System.Collections.Generic.List<CanvasGroup>
                { success.container.canvasGroup, gameOver.container.canvasGroup });
            panels.uiSettings = new PanelManager.UISettings { inGame = inGame, gameOverWithVideo = gameOver, gameOverWithoutVideo = gameOver };

            Listen<AAGameEventListener>(canvas.gameObject, _onGameManagerStarted, Calls(inGame.OnGameManagerStarted, bestScore.OnGameManagerStarted));
            Listen<AAGameEventListenerBool>(canvas.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(inGame.OnGameHasStarted));
            Listen<AAGameEventListenerIntBoolInt>(canvas.gameObject, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(
                menu.OnLevelCompleted, success.OnLevelCompleted, gameOver.OnLevelCompleted, bestScore.OnLevelCompleted));

            BuildAdsButtons(inGame.transform);
        }

        /// <summary>
        /// AASauce with its ads manager and Unity Ads, which keeps the object for the whole run; the
        /// Unity Ads ids file, the analytics settings AASauce loads (they count the sessions), the
        /// interstitial counter, and the level ends that count towards the next interstitial.
        /// </summary>
        static void BuildAds()
        {
            Engine.AddResource(AABuildDefines._3PLSettingFile, new TextAsset(
                "fullscreenIdAndroid:Interstitial_Android\nrewardedIdAndroid:Rewarded_Android\nbannerIdAndroid:Banner_Android\n"));

            var ads = new GameObject("AASauce");
            ads.SetActive(false);
            ads.AddComponent<AAUnityAds>();
            var sauce = ads.AddComponent<AASauce>();
            Engine.SetField(sauce, "_adsManager", ads.AddComponent<AdsManager>());
            Engine.SetField(sauce, "FS_INTERSTITIAL_COUNT", Asset<GlobalInt>("FS_INTERSTITIAL_COUNT"));
            Listen<AAGameEventListenerIntBoolInt>(ads, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(sauce.OnLevelCompleted));
            ads.SetActive(true);
        }

        /// <summary>
        /// The no-ads button (its click raises onClickedNoAdsButton, which buys "no ads"), the
        /// restore button, and the GDPR button with its handler, which asks for consent at the
        /// first game.
        /// </summary>
        static void BuildAdsButtons(Transform parent)
        {
            var onClickedNoAdsButton = Asset<AAGameEvent>("onClickedNoAdsButton");
            var noAds = new GameObject("NoAdsButton", typeof(RectTransform));
            noAds.SetActive(false);
            noAds.transform.SetParent(parent, false);
            var buttonNoAds = noAds.AddComponent<ButtonNoAds>();
            Engine.SetField(buttonNoAds, "button", noAds.AddComponent<Button>());
            Engine.SetField(buttonNoAds, "onClickedNoAdsButton", onClickedNoAdsButton);
            noAds.AddComponent<ButtonOnClickedSound>();
            Listen<AAGameEventListener>(noAds, onClickedNoAdsButton, Calls(noAds.AddComponent<NoAdsButtonMainView>().PurchaseNoAds));
            noAds.SetActive(true);
            Button("RestoreNoAdsButton", parent, buttonNoAds.OnClickedRestoreNoAdsButton);

            var gdpr = new GameObject("GDPRHandler").AddComponent<GDPRHandler>();
            var buttonGDPR = UI<ButtonGDPR>("GDPRButton", parent);
            buttonGDPR.gameObject.AddComponent<Button>().onClick.AddListener(buttonGDPR.OnClicked);
            buttonGDPR.gameObject.AddComponent<ButtonOnClickedSound>();
            gdpr.buttonGDPR = buttonGDPR.gameObject;
            Listen<AAGameEventListener>(gdpr.gameObject, _onGameManagerStarted, Calls(gdpr.OnGameManagerHasStarted));
        }

        /// <summary>
        /// The home button of a level, with the replay and hint buttons and the tutorial hand.
        /// </summary>
        static void BuildHomeButtons(Transform parent, GameManagerEventHandler handler)
        {
            var home = UI<ButtonHomeTopLeft>("HomeButtons", parent);
            Engine.SetField(home, "container", Button("HomeButton", home.transform, home.OnClickedHomeButton).gameObject);
            home.hand = Text(home.transform, "HomeHand").gameObject;
            home.hand.GetComponent<TextMeshProUGUI>().text = "Tap here to go home";
            home.hideEverything = UI<Image>("HomeHideEverything", home.transform).gameObject;
            home.buttonReplay = Button("ReplayButton", home.transform, handler.OnClickedRetryButtonGameOverUI).gameObject;
            var hint = UI<ButtonHint>("Hint", home.transform);
            var hintButton = Button("HintButton", hint.transform, hint.OnClickedHintButton);
            Engine.SetField(hint, "container", hintButton.gameObject);
            Engine.SetField(hint, "hintAmountText", Text(hintButton.transform, "HintAmount"));
            home.buttonHint = hintButton.gameObject.AddComponent<CanvasGroup>();
            Listen<AAGameEventListener>(hint.gameObject, _onGameManagerStarted, Calls(hint.OnGameManagerStarted));
            Listen<AAGameEventListenerBool>(hint.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(hint.OnGameStarted));
            Listen<AAGameEventListener>(home.gameObject, _onGameManagerStarted, Calls(home.OnGameManagerStarted));
            Listen<AAGameEventListenerBool>(home.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(home.OnGameStarted));
        }

        /// <summary>
        /// The main menu over the game: tabs for its pages (home, daily challenges, leaderboard)
        /// and the level select page, and the big text shown over everything.
        /// </summary>
        static void BuildMainMenu()
        {
            var menu = UI<MainMenu>("MainMenu", null);
            menu.gameObject.AddComponent<Canvas>();
            var tabs = menu.gameObject.AddComponent<MultiTabCanvas>();
            Engine.SetField(menu, "multiTabCanvas", tabs);
            var scroll = UI<RestrictedSnappedScrollRect>("PagesViewport", menu.transform);
            scroll.gameObject.AddComponent<RectMask2D>();
            scroll.content = UI<RectTransform>("Pages", scroll.transform);
            Engine.SetField(tabs, "pagesContainer", scroll.content);
            Engine.SetField(tabs, "scrollRect", scroll);
            Engine.SetField(tabs, "defaultPage", 1);

            var home = MenuPage("HomePage", scroll.content);
            var play = Button("PlayButton", home.transform, null);
            var startHomeTab = play.gameObject.AddComponent<ButtonStartHomeTab>();
            play.onClick.AddListener(startHomeTab.OnClicked);
            startHomeTab.textLevel = Text(play.transform, "PlayLevel");
            var toLevels = Button("LevelsButton", home.transform, null);
            toLevels.onClick.AddListener(toLevels.gameObject.AddComponent<ButtonBackLevelSelectCanvas>().OnClicked);

            var daily = MenuPage("DailyChallengesTab", scroll.content);
            menu.dailyChallengeMenu = UI<DailyChallengeMenu>("DailyChallengeMenu", daily.transform);
            menu.dailyChallengeMenu.gameObject.SetActive(false);
            var leaderboard = MenuPage("LeaderboardPage", scroll.content);
            menu.leaderboardScrollerController = UI<LeaderboardScrollerController>("Leaderboard", leaderboard.transform);
            BuildLeaderboard(menu.leaderboardScrollerController);

            var levels = MenuPage("LevelSelectPage", scroll.content);
            var levelSelect = levels.gameObject.AddComponent<LevelSelect>();
            levelSelect.buttonsContainer = levels.transform;
            levelSelect.levelsCount = 10;
            var levelButton = Engine.NewPrefab("LevelButton");
            levelButton.AddComponent<RectTransform>();
            var levelBTN = levelButton.AddComponent<LevelBTN>();
            levelButton.AddComponent<Button>().onClick.AddListener(levelBTN.LoadLevel);
            levelButton.AddComponent<ButtonOnClickedSound>();
            var levelText = Engine.NewPrefab("LevelButtonText");
            levelText.transform.SetParent(levelButton.transform);
            levelBTN.btnText = levelText.AddComponent<TextMeshProUGUI>();
            levelSelect.levelButton = levelButton;
            tabs.pages = new[] { home, daily, leaderboard, levels };
            // Side by side, as the container's layout group places them.
            for (int i = 0; i < tabs.pages.Length; i++)
                tabs.pages[i].rectTransform.anchoredPosition = new Vector2(i * scroll.content.rect.width, 0);

            var group = menu.gameObject.AddComponent<ToggleGroup>();
            var tabCanvasGroups = new System.Collections.Generic.List<CanvasGroup>();
            Toggle dailyTab = null;
            foreach (var (tabName, index) in new[] { ("HomeTab", 0), ("DailyTab", 1), ("LeaderboardTab", 2) })
            {
                var tab = UI<Toggle>(tabName, menu.transform);
                tab.group = group;
                tab.onValueChanged.AddListener(isOn => { if (isOn) tabs.SelectIndex(index); });
                tabs.pages[index].onPageSelected.AddListener(() => tab.SetIsOnWithoutNotify(true));
                if (index == 1) dailyTab = tab;
                else tabCanvasGroups.Add(tab.gameObject.AddComponent<CanvasGroup>());
            }
            var rankUp = Text(menu.transform, "RankUpNotification");
            rankUp.text = "Rank up!";
            rankUp.gameObject.SetActive(false);
            Engine.SetField(menu, "leaderboardRankUpNotification", rankUp.gameObject);

            var dailyHand = menu.gameObject.AddComponent<HandDailyChallengeMainMenu>();
            dailyHand.handContainer = Text(dailyTab.transform, "DailyHand").gameObject;
            dailyHand.handContainer.GetComponent<TextMeshProUGUI>().text = "Try the daily challenge";
            dailyHand.imageHideEverything = UI<Image>("DailyHideEverything", menu.transform).gameObject;
            dailyHand.canvasGroupOtherTabs = tabCanvasGroups;
            dailyTab.onValueChanged.AddListener(isOn => dailyHand.OnClickedDailyChallengeButtonTab());

            var bigText = UI<UITextBigEvent>("BigText", null);
            bigText.gameObject.AddComponent<Canvas>();
            bigText.container = bigText.gameObject.AddComponent<UIPanelContainer>();
            bigText.container.canvasGroup = bigText.gameObject.AddComponent<CanvasGroup>();
            bigText.container.canvasGroup.alpha = 0;
            bigText.text = Text(bigText.transform, "BigTextText");
        }

        static LeaderboardData _leaderboardData;
        static LeaderboardRankData _leaderboardRankData;
        static LeaderboardAnimationData _leaderboardAnimationData;
        static LeaderboardConfigData _leaderboardConfig;
        static FlagsSO _flags;
        static GlobalPlayerPrefsInt _winLoseRatio;

        /// <summary>
        /// The leaderboard's assets: the simulated players' names (NicknameManager) and flags (one a
        /// country in FlagsSO, which FlagPool picks from), the player's own flag, the data of the
        /// tab's list and of the climb (a board of five places), the climb's config with its
        /// sounds, the step sound, and the kept win/lose ratio (50 at first).
        /// </summary>
        static void BuildLeaderboardAssets()
        {
            _flags = ScriptableObject.CreateInstance<FlagsSO>();
            _flags.countries = new System.Collections.Generic.List<string> { "FR", "US", "GB", "DE", "ES", "IT", "JP", "BR", "CA", "IN" };
            _flags.spriteList = _flags.countries.ConvertAll(country => new Sprite { name = country });
            var flagPool = ScriptableObject.CreateInstance<Dalmevan.Pattern.Random.FlagPool>();
            flagPool.flags = _flags.spriteList;
            var nicknames = ScriptableObject.CreateInstance<NicknameManager>();
            nicknames.nicknames = Asset<GlobalListString>("nicknames");
            nicknames.nicknames.value = new System.Collections.Generic.List<string>
                { "Alex", "Sam", "Mia", "Leo", "Nora", "Hugo", "Ines", "Kenji", "Lucas", "Emma", "Omar", "Zoe" };

            var row = Engine.NewPrefab("LeaderboardRow");
            ((RectTransform) row.AddComponent<RectTransform>()).sizeDelta = new Vector2(100, 5.5f);
            var slot = row.AddComponent<LeaderboardPlayerSlot>();
            Engine.SetField(slot, "_rankTxt", PrefabPart<TextMeshProUGUI>("Rank", row));
            Engine.SetField(slot, "_flagIcon", PrefabPart<Image>("Flag", row));
            Engine.SetField(slot, "_playerName", PrefabPart<TextMeshProUGUI>("Name", row));
            Engine.SetField(slot, "_score", PrefabPart<TextMeshProUGUI>("Score", row));
            Engine.SetField(slot, "_background", PrefabPart<Image>("Background", row));
            Engine.SetField(slot, "_rankBackground", PrefabPart<Image>("RankBackground", row));
            Engine.SetField(slot, "_outline", PrefabPart<RectTransform>("Outline", row).gameObject);
            Engine.SetField(slot, "_medal", PrefabPart<Image>("Medal", row));
            Engine.SetField(slot, "_fxValidation", new System.Collections.Generic.List<GameObject>());

            _leaderboardData = Asset<LeaderboardData>("LeaderboardData");
            _leaderboardData.slotPrefab = slot;
            _leaderboardData.slotCount = 5;
            _leaderboardData.spacing = 1;
            _leaderboardData.pseudoPool = nicknames;
            _leaderboardData.flagPool = flagPool;
            _leaderboardData.PlayerInfo.playerFlag = _flags.spriteList[0];
            _leaderboardRankData = Asset<LeaderboardRankData>("LeaderboardRankData");
            _leaderboardAnimationData = Asset<LeaderboardAnimationData>("LeaderboardAnimationData");
            _leaderboardConfig = Asset<LeaderboardConfigData>("LeaderboardConfigData");
            _leaderboardConfig.rollSFX = new AudioClip { name = "LeaderboardRoll", length = 1.5f };
            _leaderboardConfig.endSFXOneShot = new AudioClip { name = "LeaderboardRanked", length = 0.5f };
            _leaderboardConfig.LeaderboardHideSFX = new AudioClip { name = "LeaderboardHide", length = 0.5f };
            _leaderboardConfig.PlayerRankProgressingSFX = new AudioClip { name = "LeaderboardTick", length = 0.2f };
            _leaderboardConfig.PlayerIdentityFlagSprite = _leaderboardData.PlayerInfo.playerFlag;
            _sounds.dicSound[SoundFX.SOUND_UPGRADE] = SoundPrefab(SoundFX.SOUND_UPGRADE, 0.3f);
            _winLoseRatio = Asset<GlobalPlayerPrefsInt>("winLoseRatio");
            Engine.SetField(_winLoseRatio, "defaultValue", 50);
        }

        static T PrefabPart<T>(string name, GameObject prefab) where T : Component
        {
            var part = Engine.NewPrefab(name);
            part.transform.SetParent(prefab.transform, false);
            return part.GetComponent<T>() ?? part.AddComponent<T>();
        }

        /// <summary>
        /// The leaderboard in the game scene: the tab's list around the player (19 rows of the
        /// page) and its name field, the climb over everything that the success panel shows, the
        /// win/lose ratio counted from the level ends, and the player's flag and name over the board
        /// in a level.
        /// </summary>
        static void BuildLeaderboard(LeaderboardScrollerController tab)
        {
            var popup = UI<RectTransform>("NamePopup", tab.transform).gameObject;
            var nameInput = UI<TMP_InputField>("PlayerNameInput", popup.transform);
            nameInput.onSubmit.AddListener(text => tab.OnConfirmPlayerNameClicked());
            var list = UI<EnhancedScroller>("LeaderboardList", tab.transform);
            var listRect = (RectTransform) list.transform;
            listRect.sizeDelta = new Vector2(100, 19 * 5.5f);
            listRect.anchoredPosition = new Vector2(0, 49.5f);
            Engine.SetField(tab, "scroller", list);
            Engine.SetField(tab, "playerCellViewPrefab", _leaderboardData.slotPrefab);
            Engine.SetField(tab, "leaderboardData", _leaderboardData);
            Engine.SetField(tab, "leaderboardRankData", _leaderboardRankData);
            Engine.SetField(tab, "leaderboardAnimationData", _leaderboardAnimationData);
            Engine.SetField(tab, "totalRanksCount", LeaderboardConst.lastRank);
            Engine.SetField(tab, "inputNamePopup", popup);
            Engine.SetField(tab, "nameInputField", nameInput);

            var climb = UI<Canvas>("LeaderboardClimb", null);
            climb.enabled = false;
            var interaction = UI<Canvas>("ClimbInteraction", climb.transform);
            interaction.enabled = false;
            var layout = UI<LeaderboardLayout>("ClimbLayout", climb.transform);
            Engine.SetField(layout, "_slotParent", UI<RectTransform>("ClimbSlots", layout.transform));
            Engine.SetField(layout, "_leaderboardData", _leaderboardData);
            layout._leaderboardRankData = _leaderboardRankData;
            Engine.SetField(layout, "_leaderboardAnimationData", _leaderboardAnimationData);
            foreach (var image in new[] { "_darkeningImage", "_backgroundImage", "_playerImage", "_playerFrameImage", "_playerFlagImage",
                         "_ribbonBackgroundImage", "_shineImage", "_movingBehindImage", "_explosionImage", "_entryImage",
                         "_entryBackgroundImage", "_soundToggleImage", "_hapticToggleImage" })
                Engine.SetField(layout, image, UI<Image>("Climb" + char.ToUpper(image[1]) + image.Substring(2, image.Length - 7), layout.transform));
            Engine.SetField(layout, "_playerNameText", Text(layout.transform, "ClimbPlayerName"));
            Engine.SetField(layout, "_playerNameTextSprites", new Image[0]);
            var ticker = Text(layout.transform, "ClimbTicker");
            ticker.text = "Leaderboard";
            Engine.SetField(layout, "_tickerText", ticker);
            var entry = Text(layout.transform, "ClimbEntryText");
            entry.text = "Levels won";
            Engine.SetField(layout, "_entryText", entry);
            Engine.SetField(layout, "_entryRankText", Text(layout.transform, "ClimbRank"));
            Engine.SetField(layout, "_entryScoreText", Text(layout.transform, "ClimbScore"));
            Engine.SetField(layout, "_entryAdditionalScoreText", Text(layout.transform, "ClimbPoints"));
            Engine.SetField(layout, "_movingBehindAnimation", layout.gameObject.AddComponent<Animation>());
            Engine.SetField(layout, "_explosionAnimator", layout.gameObject.AddComponent<Animator>());
            var leaderboard = climb.gameObject.AddComponent<Leaderboard>();
            Engine.SetField(leaderboard, "_config", _leaderboardConfig);
            Engine.SetField(leaderboard, "_canvas", climb);
            Engine.SetField(leaderboard, "_interactionCanvas", interaction);
            Engine.SetField(leaderboard, "_layout", layout);
            Engine.SetField(climb.gameObject.AddComponent<LeaderboardAudio>(), "_audioSource", climb.gameObject.AddComponent<AudioSource>());
            climb.gameObject.AddComponent<LeaderboardHaptic>();

            var ratio = new GameObject("WinLoseRatioManager").AddComponent<WinLoseRatioManager>();
            Engine.SetField(ratio, "winLoseRatioSO", _winLoseRatio);
            Listen<AAGameEventListenerIntBoolInt>(ratio.gameObject, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(ratio.OnSuccess));

            var badgeCanvas = UI<Canvas>("PlayerBadgeCanvas", null);
            var badge = UI<FlagAndNicknameInGame>("PlayerBubbleMask", badgeCanvas.transform);
            badge.cg = badge.gameObject.AddComponent<CanvasGroup>();
            badge.cg.alpha = 0;
            var container = UI<RectTransform>("BadgeContainer", badge.transform);
            Engine.SetField(badge, "container", container);
            Engine.SetField(badge, "fillImage", UI<Image>("BadgeFill", container));
            badge.flagNicknameGO = UI<RectTransform>("BadgeFlagAndName", badge.transform).gameObject;
            var badgeFlag = UI<Image>("BadgeFlag", badge.flagNicknameGO.transform);
            badgeFlag.sprite = _leaderboardData.PlayerInfo.playerFlag;
            Engine.SetField(badge, "imageFlag", badgeFlag);
            Engine.SetField(badge, "nicknameTMPro", Text(badge.flagNicknameGO.transform, "BadgeName"));
            Engine.SetField(badge, "nicknameTMPro_MASK", Text(badge.flagNicknameGO.transform, "BadgeNameMask"));
            Engine.SetField(badge, "_flags", _flags);
            var flag = badge.gameObject.AddComponent<Flag>();
            var board = GameObject.Find("Board").transform;
            Listen<AAGameEventListener>(badge.gameObject, _onGameManagerStarted, Calls(() => badge.INIT(board), flag.SHOW));
            Listen<AAGameEventListenerBool>(badge.gameObject, _onUpdateBool, Calls<UnityEventBool, bool>(badge.ONUpdate));
            Listen<AAGameEventListenerBool>(badge.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(badge.GameHasStarted));
        }

        static Page MenuPage(string name, Transform parent)
        {
            var page = UI<Page>(name, parent);
            page.rectTransform = (RectTransform) page.transform;
            page.onPageSelected = new UnityEvent();
            return page;
        }

        /// <summary>
        /// A panel on its own container, with a parent object for its content.
        /// </summary>
        static T Panel<T>(string name, Transform parent) where T : UIPanelInterface
        {
            var panel = UI<T>(name, parent);
            panel.container = panel.gameObject.AddComponent<UIPanelContainer>();
            panel.container.canvasGroup = panel.gameObject.AddComponent<CanvasGroup>();
            if (panel is UIPanelLevelEndInterface levelEnd)
            {
                levelEnd.panelParent = new GameObject(name + "Parent", typeof(RectTransform));
                levelEnd.panelParent.transform.SetParent(panel.transform, false);
            }
            return panel;
        }

        /// <summary>
        /// A banner whose text is localized from its term; the term shows until it is.
        /// </summary>
        static UIBandeauSuccessGameOver Banner(string name, Transform parent, string term)
        {
            var banner = UI<UIBandeauSuccessGameOver>(name, parent);
            banner.text = Text(banner.transform, name + "Text");
            banner.text.text = term;
            banner.text.gameObject.AddComponent<Localize>().Term = term;
            banner.text.gameObject.AddComponent<AALocalize>().text = banner.text;
            return banner;
        }

        static Button Button(string name, Transform parent, UnityAction onClick)
        {
            var button = UI<Button>(name, parent);
            if (onClick != null)
                button.onClick.AddListener(onClick);
            button.gameObject.AddComponent<ButtonOnClickedSound>();
            return button;
        }

        static T UI<T>(string name, Transform parent) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return go.AddComponent<T>();
        }

        static TextMeshProUGUI Text(Transform parent, string name) => UI<TextMeshProUGUI>(name, parent);

        /// <summary>
        /// A listener component answering the event with the given calls, as a scene wires it.
        /// </summary>
        static void Listen<L>(GameObject host, ScriptableObject gameEvent, UnityEventBase action) where L : IAAGameEventListener
        {
            var listener = host.AddComponent<L>();
            Engine.SetField(listener, "gameEvent", gameEvent);
            Engine.SetField(listener, "Action", action);
        }

        static UnityEvent Calls(params UnityAction[] calls)
        {
            var action = new UnityEvent();
            foreach (var call in calls)
                action.AddListener(call);
            return action;
        }

        static E Calls<E, T>(params UnityAction<T>[] calls) where E : UnityEvent<T>, new()
        {
            var action = new E();
            foreach (var call in calls)
                action.AddListener(call);
            return action;
        }

        static E Calls<E, T0, T1, T2>(params UnityAction<T0, T1, T2>[] calls) where E : UnityEvent<T0, T1, T2>, new()
        {
            var action = new E();
            foreach (var call in calls)
                action.AddListener(call);
            return action;
        }
    }
}
