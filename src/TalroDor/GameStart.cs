/*
 * Builds the whole game in code instead of from scenes and assets. Run creates the shared
 * ScriptableObject assets (events, global values and settings), keeps most of them in static
 * fields, then registers one builder per scene and boots the engine. Each builder creates
 * GameObjects, adds components, fills their fields by name through Engine.SetField, and wires
 * reactions by adding listener components that bind an event asset to a UnityEvent of calls.
 * Because the event and value assets live in static fields, every scene built later binds to the
 * same instances, including the daily challenge scene, which calls BuildGame. Inside BuildGame the
 * order matters: later builders find objects made by earlier ones through FindObjectOfType,
 * GameObject.Find or singletons, and several objects stay inactive until their fields are set.
 */
using System.Collections.Generic;
using System.Linq;
using TalroDor.Common;
using Dalmevan.Meta;
using EnhancedUI.EnhancedScroller;
using TalroDor.DalmevanTune;
using TalroDor.DalmevanTune.DailyChallenge;
using TalroDor.FillShikaku;
using I2.Loc;
using TalroDor.Internal;
using TalroDor.Internal.Localization;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Sound;
using TalroDor.Internal.TestApp;
using TalroDor.Internal.UI;
using TalroDor.UI;
using TalraTia.Tech.FailureView;
using TalraTia.Tech.ChestRoom;
using TalraTia.Tech.FreeChest;
using TalraTia.Tech.Items;
using TalraTia.Tech.RVModules;
using TalraTia.Tech.Times;
using TalraTia.Tech.WheelOfFortune;
using TalraTia.Tool.QuaroVik;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.ProceduralImage;

namespace TalroDor
{
    /// <summary>
    /// The start: what Unity's scenes and assets would hold. It creates the assets, registers the
    /// builders of the build scenes (0: loading, 1: game, 2: the daily challenge) and loads scene 0.
    /// </summary>
    public static partial class GameStart
    {
        /// <summary>
        /// Event assets shared by every scene: the frame ticks, the loading page's end, the game
        /// manager's start and the main scene's reload. Run creates them once, so a listener added
        /// on any later scene binds to the same instance the raising object holds.
        /// </summary>
        static AAGameEvent _onUpdate, _onFixedUpdate, _onLoadingPageDone, _onGameManagerStarted, _onMainSceneWillBeReload;
        /// <summary>
        /// Bool events. _onUpdateBool and _onFixedUpdateBool go to the update managers of
        /// BuildGame, and many builders hang per-frame handlers on them. _gameHasStartedEvent
        /// carries true or false, and several listeners below act only when it carries true.
        /// </summary>
        static AAGameEventBool _onUpdateBool, _onFixedUpdateBool, _onLateUpdate, _gameHasStartedEvent, _onGameWinLose;
        /// <summary>
        /// The level end event carries three values. The lambdas that subscribe to it name them
        /// level, success and score; the daily challenge and smiley listeners use only the bool.
        /// </summary>
        static AAGameEventIntBoolInt _levelCompletedEvent;
        /// <summary>
        /// Global flags read by components. gameIsStarted is shared by the three frame managers,
        /// the game manager's handler and several buttons (wheel, free chest, quests, start RV,
        /// upgrade panel). Run sets the other two to true.
        /// </summary>
        static GlobalBool _gameIsStarted, _useButtonToStart, _displayTextScore;
        /// <summary>
        /// A single LevelManager asset for the run. It is handed to the A/B handler, the game
        /// manager, its event handler and the prefab of every level container, so all of them see
        /// the same level data.
        /// </summary>
        static LevelManager _levelManager;
        /// <summary>
        /// Holds the progress bar, race, icon bar and star settings that RaceAndFeverAssets and
        /// BuildLevelHudAssets fill. BuildLevelHud reads its progressionBarType to choose which bar
        /// to build.
        /// </summary>
        static MenuManagerSettings _menuManagerSettings;
        /// <summary>
        /// The sound dictionary. Run adds the click sound, then BuildLevelHudAssets, MetaAssets and
        /// BuildLeaderboardAssets add theirs before Boot. The SoundManager of the loading scene
        /// therefore receives a dictionary that already holds all of them.
        /// </summary>
        static SoundManagerDicoSoundSO _sounds;
        /// <summary>
        /// The persisted vibration preference, given true as its default in Run and handed to the
        /// old device detection of the loading scene.
        /// </summary>
        static GlobalPlayerPrefsBool _vibrationEnabled;
        /// <summary>
        /// Made once in Run and handed to every Board that BuildGame creates, so all boards share
        /// one cell prefab.
        /// </summary>
        static GameObject _cellPrefab;
        /// <summary>
        /// Daily challenges are switched on in Run and handed to the daily challenge menu.
        /// </summary>
        static GlobalBool _enableDailyChallenges;
        /// <summary>
        /// The daily level count, 30, set in Run and passed to the same menu.
        /// </summary>
        static GlobalInt _totalDailyLevelsAB;

        /// <summary>
        /// Must run once, before anything else. It creates the assets, and only then registers the
        /// scenes and boots. The helpers it calls read static fields set earlier in it, so their
        /// order matters. _menuManagerSettings must exist before RaceAndFeverAssets and
        /// BuildLevelHudAssets fill it. _sounds must exist before BuildLevelHudAssets, MetaAssets
        /// and BuildLeaderboardAssets add sounds to it.
        /// </summary>
        public static void Run()
        {
            // The current level asset keeps its number and its progression in two persisted ints,
            // attached to its fields by name.
            var currentLevel = ScriptableObject.CreateInstance<CurrentLevel>();
            Engine.SetField(currentLevel, "m_currentLevel", Asset<GlobalPlayerPrefsInt>("m_currentLevel"));
            Engine.SetField(currentLevel, "levelProgression", Asset<GlobalPlayerPrefsInt>("levelProgression"));
            // Each event gets its name from the string. The objects built later receive these
            // instances rather than new ones, because Asset makes a new object on every call.
            _onUpdate = Asset<AAGameEvent>("OnUpdate");
            _onFixedUpdate = Asset<AAGameEvent>("OnFixedUpdate");
            _onUpdateBool = Asset<AAGameEventBool>("OnUpdateBool");
            _onFixedUpdateBool = Asset<AAGameEventBool>("OnFixedUpdateBool");
            _onLateUpdate = Asset<AAGameEventBool>("OnLateUpdateManager");
            // The loading page raises this when its bar is full; BuildLoading answers it by
            // enabling the next-scene loader.
            _onLoadingPageDone = Asset<AAGameEvent>("onLoadingPageFillAmountImageDone");
            _onGameManagerStarted = Asset<AAGameEvent>("onGameManagerStarted");
            _onMainSceneWillBeReload = Asset<AAGameEvent>("onMainSceneWillBeReload");
            _gameHasStartedEvent = Asset<AAGameEventBool>("gameHasStartedEvent");
            _onGameWinLose = Asset<AAGameEventBool>("onGameWinLose");
            _levelCompletedEvent = Asset<AAGameEventIntBoolInt>("levelCompletedEvent");
            _gameIsStarted = Asset<GlobalBool>("gameIsStarted");
            _useButtonToStart = Asset<GlobalBool>("useButtonToStart");
            // Handed to the in-game panel in BuildMenus, which also makes the start button hidden.
            _useButtonToStart.value = true;
            _displayTextScore = Asset<GlobalBool>("displayTextScore");
            // The best score text receives this flag in BuildMenus.
            _displayTextScore.value = true;
            // BuildLevelLists makes this asset the level data of every level container.
            _levelManager = ScriptableObject.CreateInstance<LevelManager>();
            var colorManager = ScriptableObject.CreateInstance<FillShikaku.ColorManager>();
            // The dictionary holds a single entry, for key 1: selected, link, number, white, red
            // and blocked box colours.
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
            // Created before RaceAndFeverAssets, BuildLevelHudAssets and any game scene, since all
            // of them write to it or read from it.
            _menuManagerSettings = ScriptableObject.CreateInstance<MenuManagerSettings>();
            // Other builders reach these settings through RewardManagerSettings.instance. Here
            // they get only the useRewardManager flag; BuildCoinsAndUpgrades adds the currency the
            // first time a game scene is built.
            ScriptableObject.CreateInstance<RewardManagerSettings>().useRewardManager = Asset<GlobalBool>("useRewardManager");
            // Created without keeping a reference here. The same holds for the AASauce settings,
            // the score and the best score below.
            ScriptableObject.CreateInstance<PanelSuccessSettings>();
            var globalVariables = ScriptableObject.CreateInstance<GlobalVariables>();
            // freshStart true makes BuildTutorials return before it builds any tutorial. Both
            // level fields are set to 1.
            globalVariables.freshStart = true;
            globalVariables.levelShowHomeButton = 1;
            globalVariables.levelStartDailyChallenge = 1;
            ScriptableObject.CreateInstance<AASauceSettings>();
            ScriptableObject.CreateInstance<Score>();
            ScriptableObject.CreateInstance<BestScore>();
            // The game settings tie together the menu settings, the colour manager and the current
            // level made above.
            var settings = ScriptableObject.CreateInstance<TalroDorSettings>();
            settings.menuManagerSettings = _menuManagerSettings;
            settings.colorManager = colorManager;
            settings.currentLevel = currentLevel;
            // Made before any Board exists; each BuildGame hands this same prefab to its board.
            _cellPrefab = CellPrefab();
            // Must follow the creation of the menu settings, which it fills with the race
            // settings.
            RaceAndFeverAssets();
            _sounds = ScriptableObject.CreateInstance<SoundManagerDicoSoundSO>();
            // The dictionary starts with the click sound only; later asset builders add more
            // entries by key.
            _sounds.dicSound = new SoundFXDictionary { [SoundFX.SOUND_CLICK] = SoundPrefab(SoundFX.SOUND_CLICK, 0.2f) };
            // Creates the progression, star and grid events that BuildLevelHud and
            // BuildRaceAndFever read. It also adds the star sounds to _sounds, which is why it
            // comes after the dictionary is made.
            BuildLevelHudAssets();
            // Creates the quests, daily rewards, smiley config and the meta events. One of them is
            // _onCollectCoin, which the currency callback of BuildCoinsAndUpgrades raises.
            MetaAssets();
            _vibrationEnabled = Asset<GlobalPlayerPrefsBool>("vibrationEnabled");
            // The persisted vibration flag gets true as its default value.
            Engine.SetField(_vibrationEnabled, "defaultValue", true);
            // Registers the ten level containers as resources, along with the level manager
            // interface asset.
            BuildLevelLists();
            // Creates the leaderboard data, flags and win/lose ratio that BuildLeaderboard wires
            // into each game scene.
            BuildLeaderboardAssets();
            // Reads the I2 Localization terms embedded in this assembly under the name I2Languages
            // and registers them as a text resource of the same name. GetManifestResourceStream
            // returns null when the assembly has no such resource, and the StreamReader
            // constructor then throws, which ends Run before any scene is registered.
            using (var terms = new System.IO.StreamReader(typeof(GameStart).Assembly.GetManifestResourceStream("I2Languages")))
                Engine.AddResource("I2Languages", new TextAsset(terms.ReadToEnd()));

            // Both values are written before the scenes are registered, so the daily challenge
            // menu sees them when it is built.
            _enableDailyChallenges = Asset<GlobalBool>("enableDailyChallenges");
            _enableDailyChallenges.value = true;
            _totalDailyLevelsAB = Asset<GlobalInt>("totalDailyLevelsAB");
            _totalDailyLevelsAB.value = 30;

            // Registration comes after every asset above, so each builder finds the static fields
            // set when its scene is built.
            Engine.AddScene("Loading", BuildLoading);
            Engine.AddScene("Game", BuildGame);
            Engine.AddScene(LevelManager.DailyChallengeId, BuildDailyChallenge);
            // Boot comes after all three registrations, so every scene the loading scene leads to
            // is already known.
            Engine.Boot();
        }

        /// <summary>
        /// Makes a new instance on each call, so two calls with the same name give two different
        /// assets. A shared event must therefore be created once and passed around, which is what
        /// the static fields are for.
        /// </summary>
        static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        static GameObject CellPrefab()
        {
            // The cell is a world object rather than a UI element: a SpriteRenderer showing the
            // box sprite, a 2D collider, and a TextMeshPro (not TextMeshProUGUI) child for its
            // number.
            var prefab = Engine.NewPrefab("Cell");
            var cell = prefab.AddComponent<Cell>();
            cell.cellRenderer = prefab.AddComponent<SpriteRenderer>();
            // The black variant is stored on the cell next to the box sprite; the renderer starts
            // on the plain box.
            cell.selectSprite = new Sprite { name = "box" };
            cell.selectSpriteBlack = new Sprite { name = "box_black" };
            cell.cellRenderer.sprite = cell.selectSprite;
            prefab.AddComponent<BoxCollider2D>();
            var number = Engine.NewPrefab("Number");
            // Parenting the number under the cell means each instance of the prefab carries its
            // own text.
            number.transform.SetParent(prefab.transform);
            cell.text = number.AddComponent<TextMeshPro>();
            return prefab;
        }

        /// <summary>
        /// A pooled sound: its source plays a blank clip of that name and length.
        /// </summary>
        static AAAudioSource SoundPrefab(string name, float length)
        {
            // The AudioSource holds a clip of the given name and length. The AAAudioSource added
            // after it is what the sound dictionary stores.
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
            // The sound manager gets the shared dictionary, so it holds every sound the asset
            // builders of Run added.
            var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            Engine.SetField(sound, "_soundManagerDicoSoundSO", _sounds);
            // Old device detection gets the vibration preference and a new isOldDevice flag that
            // no other builder here keeps.
            var oldDevice = new GameObject("OldDeviceDetection").AddComponent<OldDeviceDetection>();
            Engine.SetField(oldDevice, "vibrationEnabled", _vibrationEnabled);
            Engine.SetField(oldDevice, "isOldDevice", Asset<GlobalBool>("isOldDevice"));

            // A null parent makes the loading page a root canvas.
            var canvas = UI<Canvas>("LoadingPage", null);
            var page = canvas.gameObject.AddComponent<UILoadingPage>();
            page.CanvasGroup = canvas.gameObject.AddComponent<CanvasGroup>();
            page.background = UI<Image>("LoadingBackground", canvas.transform);
            page.fillImage = UI<Image>("LoadingBar", canvas.transform);
            // The bar is a filled image. Both images start as fully transparent white.
            page.fillImage.type = Image.Type.Filled;
            page.background.color = page.fillImage.color = new Color(1, 1, 1, 0);
            // The page raises this shared event; the listener below, on the same canvas, answers
            // it.
            Engine.SetField(page, "onLoadingPageFillAmountImageDone", _onLoadingPageDone);

            var loadNextScene = new GameObject("LoadNextScene");
            loadNextScene.AddComponent<LoadNextScene>();
            // The loader stays inactive, so its component's Awake and Start wait. The loading
            // page's event activates it, and only then does it run.
            loadNextScene.SetActive(false);
            Listen<AAGameEventListener>(canvas.gameObject, _onLoadingPageDone, Calls(() => loadNextScene.SetActive(true)));
            // Built here, in the loading scene, before any game scene exists: analytics and A/B
            // tests, the temporary events manager, ads, debug tools and keys.
            BuildAnalyticsAndABTests();
            BuildTemporaryEventsManager();
            BuildAds();
            BuildDebugTools();
            BuildKeys();
        }

        /// <summary>
        /// The debug tools, kept for the whole run and hidden until the hidden menu opens them: the
        /// creative test canvas with its texts, colour fields, sliders, toggles and buttons wired as
        /// its inspector would, and over it the A/B debug button and the failure view with its demo.
        /// </summary>
        static void BuildDebugTools()
        {
            // The debug canvas starts invisible and lets touches pass through, with alpha 0 and no
            // raycast blocking.
            var canvas = UI<CreativeTestCanvas>("CreativeTestCanvas", null);
            canvas.gameObject.AddComponent<Canvas>();
            canvas.canvasGroup = canvas.gameObject.AddComponent<CanvasGroup>();
            canvas.canvasGroup.alpha = 0;
            canvas.canvasGroup.blocksRaycasts = false;
            // Makes a UI child named after the field with its first letter in upper case, and
            // stores it in that field of the canvas; topColorText becomes the child TopColorText.
            // field[0] needs at least one character, so an empty name throws.
            T Part<T>(string field) where T : Component
            {
                var part = UI<T>(char.ToUpper(field[0]) + field.Substring(1), canvas.transform);
                Engine.SetField(canvas, field, part);
                return part;
            }
            // The canvas reads the current level through this field.
            Engine.SetField(canvas, "_currentLevel", CurrentLevel.instance);
            Engine.SetField(canvas, "textLevel", Text(canvas.transform, "CreativeLevelText"));
            Engine.SetField(canvas, "text_HEAVY_PHYSICS", Text(canvas.transform, "HeavyPhysicsText"));
            // Ten colour labels, each a child text stored in the field of the same name.
            foreach (var field in new[] { "topColorText", "bottomColorText", "playerColorText", "opponentColorText", "bgColorText",
                         "groundColorText", "wallColorText", "itemColorText", "fogColorText", "waterColorText" })
                Part<Text>(field);
            // Each colour field passes its text when editing ends; the paired method receives that
            // string.
            foreach (var (field, change) in new (string, UnityAction<string>)[] { ("topColorField", canvas.ChangeTopColor),
                         ("bottomColorField", canvas.ChangeBottomColor), ("fogColorField", canvas.ChangeFogColor),
                         ("groundColorField", canvas.ChangeGroundColor), ("playerColorField", canvas.ChangePlayerColor),
                         ("opponentColorField", canvas.ChangeOpponentColor) })
                Part<InputField>(field).onEndEdit.AddListener(change);
            // The sliders pass their float value to the size setters.
            Part<Slider>("playerSizeSlider").onValueChanged.AddListener(canvas.UpdatePlayerSize);
            Part<Slider>("opponentsSizeSlider").onValueChanged.AddListener(canvas.UpdateOpponentsSize);
            // Each toggle passes its new bool to the paired method. The field names and method
            // names differ, so the tuple is what ties them together.
            foreach (var (field, change) in new (string, UnityAction<bool>)[] { ("toggleAttackPlayer", canvas.alwaysAttackPlayer),
                         ("toggleInfiniteBullet", canvas.infiniteBullets), ("toggleKillOpponentOneTouch", canvas.killOpponentOneTouch),
                         ("toggleMultiplePlayerCanGrabItem", canvas.multiplePlayerCanGrabItem), ("toggleNoCoins", canvas.noCoins),
                         ("changeColorBackground", canvas.ChangeBackgroundColors), ("changeItemsColors", canvas.ChangeItemsColors),
                         ("changePlayersColors", canvas.ChangePlayersColors), ("hideDamageText", canvas.HideDamageText),
                         ("keepTextures", canvas.KeepTextures), ("removeBackgroundsToggle", canvas.RemoveBackgrounds),
                         ("showPlayerTrackPointToggle", canvas.ShowPlayerTrackPoint), ("showThumbTrackPointToggle", canvas.ShowThumbTrackPoint),
                         ("overrideChangeSkinDecorEveryTwoLevels", canvas.ChangeSkinDecorEveryTwoLevel),
                         ("overrideGradientColorsToggle", canvas.OverrideGradientColors),
                         ("overrideBackgroundColorsToggle", canvas.OverrideBackgroundColors),
                         ("overridePlayerColorsToggle", canvas.OverridePlayerColors), ("hideFogToggle", canvas.HideFog) })
                Part<Toggle>(field).onValueChanged.AddListener(change);
            // The level navigation and other debug actions, each a button that Button also gives a
            // click sound.
            Button("PreviousLevelButton", canvas.transform, canvas.OnClickedPreviousLevel);
            Button("NextLevelButton", canvas.transform, canvas.OnClickedNextLevel);
            Button("ApplyLevelButton", canvas.transform, canvas.OnClickedApplyLevel);
            Button("HeavyPhysicsButton", canvas.transform, canvas.OnClickedEnableHeavyPhysics);
            Button("Add1HourButton", canvas.transform, canvas.OnClickedAdd1Hour);
            Button("ActivateAllABTestsButton", canvas.transform, canvas.ActiavteAllABTests);
            Button("GreenScreenButton", canvas.transform, canvas.GreenScreen);
            Button("HideUIButton", canvas.transform, canvas.OnClickedButtonHideUI);
            Button("CreativeUnlockAllSkinsButton", canvas.transform, canvas.OnUnlockAllSkinsClicked);
            Button("CreativeLockAllSkinsButton", canvas.transform, canvas.OnLockAllSkinsClicked);
            Button("CreativeExitButton", canvas.transform, canvas.Exit);
            // The canvas hears the game manager's start, as the hidden menu does.
            Listen<AAGameEventListener>(canvas.gameObject, _onGameManagerStarted, Calls(canvas.OnGameManagerStarted));

            // Created with no click action, so the debug menu component can be added first and its
            // OnClicked attached after.
            var abButton = Button("ABTestDebugButton", canvas.transform, null);
            var abDebug = abButton.gameObject.AddComponent<ButtonDalmevanABtestDebugMenu>();
            abDebug.text = Text(abButton.transform, "ABTestCohort");
            abButton.onClick.AddListener(abDebug.OnClicked);

            // The failure view starts hidden, with a message text; its close button calls Hide.
            var failure = UI<FailureView>("FailureView", canvas.transform);
            failure.message = Text(failure.transform, "FailureMessage");
            Button("FailureCloseButton", failure.transform, () => failure.Hide());
            failure.gameObject.SetActive(false);
            // The demo is a hidden template. Each press of the demo button instantiates a new copy
            // under the canvas and activates it. The copy's failureView still points to the one
            // failure view, because Instantiate keeps references to objects outside the copied
            // hierarchy.
            var demo = UI<DemoViewFailure>("DemoViewFailure", canvas.transform);
            demo.failureView = failure;
            demo.gameObject.SetActive(false);
            Button("FailureDemoButton", canvas.transform, () => Object.Instantiate(demo, canvas.transform).gameObject.SetActive(true));
        }

        /// <summary>
        /// Analytics and A/B tests, at launch: the analytics settings AASauce loads from Resources,
        /// the bootstrapper of the meta modules' analytics observers, and the A/B handler with its
        /// asset, whose flags are named by their remote settings keys.
        /// </summary>
        static void BuildAnalyticsAndABTests()
        {
            // The analytics object is a prefab registered as a resource under AAAnalytics.fileName
            // rather than placed in the scene. It gets two persisted counters by name.
            var analytics = Engine.NewPrefab(AAAnalytics.fileName).AddComponent<AAAnalytics>();
            analytics.GAME_COUNT = Asset<GlobalPlayerPrefsInt>("GAME_COUNT");
            analytics.GAME_START = Asset<GlobalPlayerPrefsInt>("GAME_START");
            Engine.AddResource(AAAnalytics.fileName, analytics.gameObject);

            // The bootstrapper is a plain scene object with no fields set here.
            new GameObject("AnalyticsBootStrapper").AddComponent<AnalyticsBootStrapper>();

            // Default remote config values, created without keeping a reference.
            ScriptableObject.CreateInstance<RemoteConfigDefaultValue>();
            var abTests = ScriptableObject.CreateInstance<ABTestHandlerSO>();
            // Each flag field of the handler asset gets a GlobalBool whose name drops the leading
            // underscore, so the field _USE_QUEST receives the asset USE_QUEST. Substring(1) needs
            // at least one character, which all twelve names have.
            foreach (var flag in new[] { "_USE_QUEST", "_SHOW_SHOP_PAGE_1", "_SHOW_SHOP_PAGE_2", "_SHOW_SHOP_PAGE_3", "_USE_SOUND",
                         "_USE_NEW_LEVELS", "_USE_SHOP", "_USE_CHEST_ROOM", "_USE_DAILY_GIFT", "_USE_PROGRESSION_SKIN_END",
                         "_USE_WHEEL_OF_FORTUNE", "_USE_CLAIM_WHEEL_BUTTON_MINI_GAME" })
                Engine.SetField(abTests, flag, Asset<GlobalBool>(flag.Substring(1)));
            // The handler shares the level manager asset and is given a new OnABTestInitialized
            // event.
            var handler = new GameObject("ABTestHandler").AddComponent<ABTestHandler>();
            handler._ABTestHandlerSO = abTests;
            handler._levelManager = _levelManager;
            Engine.SetField(handler, "OnABTestInitialized", Asset<AAGameEvent>("OnABTestInitialized"));
        }

        static void BuildGame()
        {
            // The main camera is tagged MainCamera here, the tag by which Unity's Camera.main
            // finds it.
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();

            // The quests manager wakes before the panels whose OnEnable reports to it.
            new GameObject("QuestsManager").AddComponent<QuestsManager>();
            // One object carries the three frame managers. Each gets its tick events and the
            // shared gameIsStarted flag, the same flag the event handler receives.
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

            // The game page has a RectTransform from creation, so the cast holds. cellsContainer
            // is a separate root object, not a child of the page.
            var page = new GameObject("GamePage", typeof(RectTransform)).AddComponent<GameUI>();
            page.rectTransform = (RectTransform) page.transform;
            page.cellsContainer = new GameObject("Cells");

            // The event handler links buttons, frame ticks and level events. It gets the shared
            // level manager and its events, and it listens to the update, fixed update and
            // win/lose events.
            var handler = new GameObject("GameManagerEventHandler").AddComponent<GameManagerEventHandler>();
            handler.levelManager = _levelManager;
            Engine.SetField(handler, "onGameManagerStarted", _onGameManagerStarted);
            Engine.SetField(handler, "onMainSceneWillBeReload", _onMainSceneWillBeReload);
            Engine.SetField(handler, "gameHasStartedEvent", _gameHasStartedEvent);
            Engine.SetField(handler, "levelCompletedEvent", _levelCompletedEvent);
            Engine.SetField(handler, "gameHasStarted", _gameIsStarted);
            // The bool tick events reach the handler's ONUpdate and ONFixedUpdate each time they
            // are raised.
            Listen<AAGameEventListenerBool>(handler.gameObject, _onUpdateBool, Calls<UnityEventBool, bool>(handler.ONUpdate));
            Listen<AAGameEventListenerBool>(handler.gameObject, _onFixedUpdateBool, Calls<UnityEventBool, bool>(handler.ONFixedUpdate));
            Listen<AAGameEventListenerBool>(handler.gameObject, _onGameWinLose, Calls<UnityEventBool, bool>(handler.OnGameWinLose));

            // The game manager holds the page and the handler. Other builders reach it later
            // through GameManager.Instance.
            var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
            gameManager.LevelManager = _levelManager;
            gameManager.currentPage = page;
            Engine.SetField(gameManager, "_gameManagerEventHandler", handler);

            // A 4x4 board gives 4*4/2 = 8 zones in BuildLevelHud, which matches the 1/8 progress
            // increment of BuildLevelHudAssets. Changing width or height changes the zone count
            // but not that increment.
            var board = new GameObject("Board").AddComponent<Board>();
            // The level and selection texts live on the page; the board is a separate root object.
            board.levelText = Text(page.transform, "LevelText");
            board.selectionText = Text(page.transform, "SelectionText");
            board.cellPrefab = _cellPrefab;
            board.width = 4;
            board.height = 4;
            board.spacing = 0.1f;

            // Order matters. BuildMenus makes the panels that later builders find with
            // FindObjectOfType. BuildMainMenu makes HomePage, which the wheel, chest room and free
            // chest buttons find by name. BuildCoinsAndUpgrades makes the coin counter and the
            // RewardManager that BuildRewards finds. BuildRVModules makes the hub that BuildChests
            // reaches through RVWrapper.Instance. BuildQuests uses the QuestsManager made at the
            // top of this method.
            BuildMenus(handler);
            BuildMainMenu();
            BuildHelpers();
            BuildCoinsAndUpgrades();
            BuildRewards(handler);
            BuildQuests(board);
            BuildRVModules();
            BuildChests(board.transform);
            BuildStartAndSkipByRV();
            BuildShop();
            BuildHiddenMenu();
        }

        /// <summary>
        /// The hidden menu: two buttons that show nothing, at the screen's right and left, whose taps
        /// it counts once the game manager has started; the right sequence opens the debug tools.
        /// </summary>
        static void BuildHiddenMenu()
        {
            // Each hidden button is a Button component: its GameObject is stored on the menu, and
            // the component is fetched back to attach the click handler.
            var hidden = UI<HiddenMenuLogic>("HiddenMenu", null);
            hidden.gameObject.AddComponent<Canvas>();
            hidden.buttonRight = UI<Button>("HiddenButtonRight", hidden.transform).gameObject;
            hidden.buttonRight.GetComponent<Button>().onClick.AddListener(hidden.OnClickedButtonRight);
            hidden.buttonLeft = UI<Button>("HiddenButtonLeft", hidden.transform).gameObject;
            hidden.buttonLeft.GetComponent<Button>().onClick.AddListener(hidden.OnClickedButtonLeft);
            // Taps are counted only after this start event reaches OnGameManagerStarted.
            Listen<AAGameEventListener>(hidden.gameObject, _onGameManagerStarted, Calls(hidden.OnGameManagerStarted));
        }

        /// <summary>
        /// The RV hub over the menus, with its module the wheel of fortune (hidden until the hub
        /// shows it): a slice a reward, a pack of coins drawn by its weight; the spin button, which
        /// can be pressed once its delay bar is full, plays the video, then the wheel turns to the
        /// reward won; the close button gives it and closes the hub; a clock shows the time. The
        /// home page's wheel button opens it, then waits 8 hours.
        /// </summary>
        static void BuildRVModules()
        {
            // The hub's canvas starts inactive, so the modules under it stay hidden with it.
            // objectToToggle is an empty list.
            var hub = UI<RVWrapper>("RVWrapper", null);
            hub.canvas = UI<Canvas>("RVCanvas", hub.transform).gameObject;
            hub.canvas.SetActive(false);
            hub.objectToToggle = new List<GameObject>();
            var wheel = UI<WheelOfFortune>("WheelOfFortune", hub.canvas.transform);
            wheel.gameObject.SetActive(false);
            // The wheel is identified by its moduleName; its root is a new Package asset.
            wheel.moduleName = "WheelOfFortune";
            wheel.root = Asset<Package>("WheelOfFortuneRoot");
            var rewards = ScriptableObject.CreateInstance<RewardPickerData>();
            rewards.rewardCandidates = new List<Candidate>();
            // Four candidates with weights 40, 30, 20 and 10, which add up to 100. Each gets a new
            // Reward asset named like 50 coins.
            foreach (var (coins, weight) in new[] { (50, 40f), (100, 30f), (200, 20f), (500, 10f) })
            {
                var reward = Asset<Reward>(coins + " coins");
                // A chained assignment: itemName, id and packName all get the bare number, such as
                // 50. The Loot rewards of BuildChests use 50 coins instead.
                reward.itemName = reward.id = reward.packName = coins.ToString();
                // Uses the currency of the reward settings, which BuildCoinsAndUpgrades creates
                // earlier in BuildGame. The pack content pairs that currency with the coin count.
                reward.content.Add(new PackContent(RewardManagerSettings.instance.currency, coins));
                rewards.rewardCandidates.Add(new Candidate { reward = reward, weight = weight });
            }
            Engine.SetField(wheel, "rewardPicker", new RewardPicker { Config = rewards });
            hub.rvModules = new List<RVModule> { wheel };
            Text(wheel.transform, "WheelTitle").text = "Wheel of fortune";

            // The slice prefab has four children. label gets a TextMeshProUGUI, the other three
            // get an Image, and each is stored in the slice field named in its pair.
            var slice = Engine.NewPrefab("WheelSlice");
            slice.AddComponent<RectTransform>();
            var sliceView = slice.AddComponent<WheelOfFortuneSlice>();
            foreach (var (field, name) in new[] { ("image", "SliceImage"), ("imageOverlay", "SliceOverlay"), ("rewardIcon", "SliceIcon"), ("label", "SliceLabel") })
            {
                var part = Engine.NewPrefab(name);
                part.transform.SetParent(slice.transform);
                part.AddComponent<RectTransform>();
                Engine.SetField(sliceView, field, field == "label" ? part.AddComponent<TextMeshProUGUI>() : part.AddComponent<Image>());
            }
            Engine.SetField(sliceView, "offsetIcon", 4f);
            var looks = ScriptableObject.CreateInstance<WheelOfFortuneVisualData>();
            // Label and first colour are white, the second colour is yellow.
            looks.ColorLabel = looks.ColorOne = Color.white;
            looks.ColorTwo = Color.yellow;
            var sequence = ScriptableObject.CreateInstance<WheelOfFortuneSequenceData>();
            // The spin follows an ease-in-out curve from 0 to 1 over a duration of 3.
            sequence.curve = AnimationCurve.EaseInOut(0, 0, 1, 1);
            sequence.duration = 3;
            // The visual sits on the wheel object. Its two per-slice arrays start empty.
            var visual = wheel.gameObject.AddComponent<WheelOfFortuneVisual>();
            var sliceRoot = UI<RectTransform>("SliceRoot", wheel.transform);
            // The slice root is 400 by 400.
            sliceRoot.sizeDelta = new Vector2(400, 400);
            var background = UI<CanvasGroup>("WheelBackground", wheel.transform);
            UI<Image>("WheelBackgroundImage", background.transform);
            // The background and the particles start hidden.
            background.gameObject.SetActive(false);
            var particles = UI<ParticleSystem>("WheelParticles", wheel.transform);
            particles.gameObject.SetActive(false);
            // Fields are set from pairs of a name and a value typed as object, so the compiler
            // does not check the values against the fields' types.
            foreach (var (field, value) in new (string, object)[] { ("perSlicePercentage", new float[0]), ("perSliceSizeInDegree", new int[0]),
                         ("prefab", slice), ("visual", looks), ("sequence", sequence), ("canvasGroupBackground", background.transform), ("sliceRoot", sliceRoot.transform),
                         ("cursorRoot", UI<RectTransform>("WheelCursor", wheel.transform).transform), ("lampsAnimator", UI<Animator>("WheelLamps", wheel.transform)), ("particlesReward", particles) })
                Engine.SetField(visual, field, value);

            // The spin button has no direct click action. The delayed RV component holds it, and
            // its OnClicked event calls wheel.Play.
            var spin = Button("WheelSpinButton", wheel.transform, null);
            var spinRV = spin.gameObject.AddComponent<TalraTia.Tech.Buttons.ButtonRVDelayed>();
            spinRV.button = spin;
            spinRV.OnClicked += wheel.Play;
            spinRV.delay = UI<DelayBar>("WheelSpinDelay", spin.transform);
            // The delay bar's fill child is a filled image.
            UI<Image>("WheelSpinDelayFill", spinRV.delay.transform).type = Image.Type.Filled;
            Text(spin.transform, "WheelSpinText").text = "Spin (video)";
            // The loading sprite component uses the button's Image as its default and the
            // RVLoading sprite while loading.
            var loading = spin.gameObject.AddComponent<RVLoadingSprite>();
            loading.DefaultImage = spin.gameObject.AddComponent<Image>();
            loading.RVButton = spin;
            loading.HandleInteractivity = false;
            loading.LoadingSprite = new Sprite { name = "RVLoading" };
            // Close calls wheel.Close; the no-thanks visibility component holds its label, set to
            // Close.
            var close = Button("WheelCloseButton", wheel.transform, wheel.Close);
            close.gameObject.AddComponent<ButtonNoThanksVisibility>().TextMeshPro = Text(close.transform, "WheelCloseText");
            close.GetComponent<ButtonNoThanksVisibility>().TextMeshPro.text = "Close";
            wheel.gameObject.AddComponent<ActualTime>().text = Text(wheel.transform, "WheelClock");

            // The home page's wheel button is built inactive, filled in, then activated at the
            // end, so ButtonWOF's Awake and OnEnable run with its fields already set.
            var button = new GameObject("WheelButton", typeof(RectTransform));
            button.SetActive(false);
            // GameObject.Find finds only active objects, so HomePage must exist and be active
            // here; BuildMainMenu creates it earlier in BuildGame. SetParent with false keeps the
            // button's local values.
            button.transform.SetParent(GameObject.Find("HomePage").transform, false);
            var buttonWOF = button.AddComponent<ButtonWOF>();
            Engine.SetField(buttonWOF, "m_CanvasGroup", button.AddComponent<CanvasGroup>());
            Engine.SetField(buttonWOF, "m_Button", button.AddComponent<Button>());
            Engine.SetField(buttonWOF, "gameHasStarted", _gameIsStarted);
            // The click goes to ButtonWOF.OnClick. Sound and scale animation are separate
            // components on the same object.
            button.GetComponent<Button>().onClick.AddListener(buttonWOF.OnClick);
            button.AddComponent<ButtonOnClickedSound>();
            button.AddComponent<ButtonAnimationScale>();
            Text(button.transform, "WheelButtonText").text = "Free spin";
            button.SetActive(true);
        }

        /// <summary>
        /// For the whole run: the one key count (three open the chest room, a key a level every
        /// three levels) and the key popup, an icon a key.
        /// </summary>
        static void BuildKeys()
        {
            // The keys manager is a root object of the loading scene, and three keys open the
            // room.
            new GameObject("ChestRoomKeysManager").AddComponent<ChestRoomKeysManager>().KeysNeededToOpen = 3;
            // The popup is inactive while KeyPopUp gets its key prefab and container. It is
            // activated afterwards, so the component starts with both set.
            var popUp = UI<RectTransform>("KeyPopUp", null).gameObject;
            popUp.SetActive(false);
            popUp.AddComponent<Canvas>();
            // The key icon prefab: an image with a canvas group and the KeyIcon stored as the
            // popup's prefab.
            var icon = Engine.NewPrefab("KeyIcon");
            icon.AddComponent<RectTransform>();
            icon.AddComponent<CanvasGroup>();
            icon.AddComponent<Image>().sprite = new Sprite { name = "Key" };
            Engine.SetField(popUp.AddComponent<KeyPopUp>(), "m_KeyPrefab", icon.AddComponent<KeyIcon>());
            Engine.SetField(popUp.GetComponent<KeyPopUp>(), "m_KeyContainer", UI<RectTransform>("KeyContainer", popUp.transform).transform);
            popUp.SetActive(true);
        }

        /// <summary>
        /// The chest rooms of the RV hub. The key: when a level starts on a level that gives one,
        /// it shows in the level; the player's finger on it (a click) enters its trigger. The chest room (ChestRoomButton on
        /// the home page, with three keys): its chests hold coin packs drawn by weight, 500 the
        /// best; more keys for a video; the close button ends it. The free chest: its button on
        /// the home page opens it once a day; a video opens it, and its animation's end pays a
        /// coin pack drawn from its loot table; no thanks closes it.
        /// </summary>
        static void BuildChests(Transform board)
        {
            // RVWrapper.Instance must already point to the hub made by BuildRVModules, which runs
            // just before this in BuildGame.
            var hub = RVWrapper.Instance;
            // A root object with a sphere collider, passed as the collider that touches the key.
            var finger = new GameObject("Finger").AddComponent<SphereCollider>();
            // The in-game panel made by BuildMenus.
            var panel = Object.FindObjectOfType<UIPanelInGame>().transform;
            var keyButton = Button("Key", panel, null);
            // The key is a button on that panel, hidden until a key level starts. Its BoxCollider
            // is the collider the key component uses.
            var key = keyButton.gameObject.AddComponent<KeyCollectable>();
            key.gameObject.SetActive(false);
            key.Collider = key.gameObject.AddComponent<BoxCollider>();
            // SendMessage calls OnTriggerEnter, with the finger's collider, on every script of the
            // key object. A click therefore goes through the key's trigger code, as if the
            // collider had entered it.
            keyButton.onClick.AddListener(() => key.SendMessage("OnTriggerEnter", finger));
            // Checked on each start event. The key appears at (5, -3, 0) in the panel only when
            // the event carries true and the keys manager says the current level gets one.
            // OnEndDrawing is then called on the value Init returns.
            Listen<AAGameEventListenerBool>(board.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(started =>
            {
                if (started && ChestRoomKeysManager.Instance.ShouldSpawnKey(CurrentLevel.instance.currentLevel))
                    key.Init(panel, new Vector3(5, -3, 0)).OnEndDrawing();
            }));

            // Builds a picker from coin and weight pairs. Each reward is a new asset whose strings
            // read like 50 coins, with an icon named like Coins50 and one pack content of that
            // many coins in the reward settings' currency.
            RewardPicker Loot(params (int coins, float weight)[] table)
            {
                var rewards = ScriptableObject.CreateInstance<RewardPickerData>();
                rewards.rewardCandidates = new List<Candidate>();
                foreach (var (coins, weight) in table)
                {
                    var reward = Asset<Reward>(coins + " coins");
                    reward.itemName = reward.id = reward.packName = coins + " coins";
                    reward.icon = new Sprite { name = "Coins" + coins };
                    reward.content.Add(new PackContent(RewardManagerSettings.instance.currency, coins));
                    rewards.rewardCandidates.Add(new Candidate { reward = reward, weight = weight });
                }
                return new RewardPicker { Config = rewards };
            }

            var room = UI<ChestRoom>("ChestRoom", hub.canvas.transform);
            room.gameObject.SetActive(false);
            room.moduleName = "ChestRoom";
            // Weights 40, 30, 20 and 10 add up to 100; the 500 coin pack has the smallest weight.
            Engine.SetField(room, "rewardPicker", Loot((20, 40), (50, 30), (100, 20), (500, 10)));
            // Six chests in the grid.
            room.chestsNumber = 6;
            room.payment = ScriptableObject.CreateInstance<PaymentChestRoom>();
            room.chestArea = room.gameObject.AddComponent<ChestArea>();
            room.chestArea.chestGrid = UI<GridLayoutGroup>("Chests", room.transform).gameObject;
            // The chest prefab holds a clickable chest and its visual, whose animator loops with a
            // time of 2 between loops. A hidden content child lets the hidder show the reward text
            // and image.
            var chest = Engine.NewPrefab("Chest");
            chest.AddComponent<RectTransform>();
            chest.AddComponent<Button>();
            chest.AddComponent<ButtonOnClickedSound>();
            room.chestArea.chest = chest.AddComponent<Chest>();
            room.chestArea.chest.chestVisual = chest.AddComponent<ChestVisual>();
            room.chestArea.chest.chestVisual.animator = chest.AddComponent<Animator>();
            room.chestArea.chest.chestVisual.timeBetweenLoop = 2;
            var content = Engine.NewPrefab("ChestContent");
            content.transform.SetParent(chest.transform);
            content.SetActive(false);
            var hidder = content.AddComponent<ChestHidder>();
            hidder.animator = content.AddComponent<Animator>();
            hidder.text = Engine.NewPrefab("ChestReward").AddComponent<TextMeshProUGUI>();
            hidder.text.transform.SetParent(content.transform);
            hidder.image = Engine.NewPrefab("ChestRewardImage").AddComponent<Image>();
            hidder.image.transform.SetParent(content.transform);
            // The reward image's animator is added disabled.
            hidder.image.gameObject.AddComponent<Animator>().enabled = false;
            // The same content object serves as both the big hidder and the text hidder.
            room.chestArea.chest.chestHidderBig = room.chestArea.chest.chestHidderText = content;

            // The key area's prefab is a hidden key visual under RoomKeys, enabled and showing
            // KeyOn, with KeyOff stored as its disabled sprite.
            room.keyArea = room.gameObject.AddComponent<KeyArea>();
            var keyVisual = UI<KeyVisual>("RoomKey", UI<RectTransform>("RoomKeys", room.transform).transform);
            keyVisual.gameObject.SetActive(false);
            keyVisual.image = keyVisual.gameObject.AddComponent<Image>();
            keyVisual.image.sprite = keyVisual.keyEnable = new Sprite { name = "KeyOn" };
            keyVisual.keyDisable = new Sprite { name = "KeyOff" };
            keyVisual.fadeLight = UI<Image>("RoomKeyLight", keyVisual.transform);
            keyVisual.isKeyEnable = true;
            room.keyArea.keyPrefab = keyVisual;
            room.bestRewardArea = UI<BestRewardArea>("BestReward", room.transform);
            room.bestRewardArea.image = UI<Image>("BestRewardImage", room.bestRewardArea.transform);
            Text(room.bestRewardArea.transform, "BestRewardText").text = "Best reward";
            // The more-keys button calls room.Play and starts hidden.
            var moreKeys = Button("MoreKeysButton", room.transform, room.Play);
            Text(moreKeys.transform, "MoreKeysText").text = "3 more keys (video)";
            room.moreKeysButton = moreKeys.gameObject;
            room.moreKeysButton.SetActive(false);
            // Close calls room.RewardCollected.
            Text(Button("ChestRoomCloseButton", room.transform, room.RewardCollected).transform, "ChestRoomCloseText").text = "Close";
            // The room joins the hub's list after the wheel, in the list BuildRVModules created.
            hub.rvModules.Add(room);
            // GameObject.Find needs HomePage active. The Demo_ChestRoomButton added here supplies
            // the click's ShowChestRoom.
            var roomButton = Button("ChestRoomButton", GameObject.Find("HomePage").transform, null);
            roomButton.onClick.AddListener(roomButton.gameObject.AddComponent<Demo_ChestRoomButton>().ShowChestRoom);
            Text(roomButton.transform, "ChestRoomButtonText").text = "Chest room (3 keys)";

            var freeChest = UI<FreeChest>("FreeChest", hub.canvas.transform);
            freeChest.gameObject.SetActive(false);
            freeChest.moduleName = "FreeChest";
            // Writes 0 under the module name FreeChest in the save data's firstTime map, before
            // the chest joins the hub.
            TalraTia.BackEnd.Objectification.SaveData.Instance.firstTime[freeChest.moduleName] = 0;
            // Weights 50, 35 and 15 add up to 100.
            Engine.SetField(freeChest, "rewardPicker", Loot((100, 50), (200, 35), (500, 15)));
            var animator = UI<Animator>("FreeChestAnimator", freeChest.transform);
            // The free chest gets the animator and its callback. The trigger's
            // animationCompleteEvent is set to call the callback's AnimationComplete.
            var callback = animator.gameObject.AddComponent<ChestCallback>();
            var events = animator.gameObject.AddComponent<TalraTia.Tech.FreeChest.AnimationEventTrigger>();
            events.animationCompleteEvent = Calls(callback.AnimationComplete);
            // Adds an isOpen clip of 1.5 to the animator, whose event names AnimationTriggered
            // through nameof, so renaming that method keeps the reference in step.
            Engine.AddClip(animator, "isOpen", 1.5f, nameof(events.AnimationTriggered));
            Engine.SetField(freeChest, "animator", animator);
            Engine.SetField(freeChest, "animationCallback", callback);
            Engine.SetField(freeChest, "rvResourceDescription2", Text(freeChest.transform, "FreeChestPrize"));
            // Open calls freeChest.Play; no thanks calls TurnDownRV.
            Text(Button("FreeChestOpenButton", freeChest.transform, freeChest.Play).transform, "FreeChestOpenText").text = "Open (video)";
            Text(Button("FreeChestNoThanksButton", freeChest.transform, freeChest.TurnDownRV).transform, "FreeChestNoThanksText").text = "No thanks";
            hub.rvModules.Add(freeChest);
            // The home page's free chest button is built inactive. It resets after 24 hours, and
            // its dock's button calls DisplayChest.
            var freeButton = new GameObject("FreeChestButton", typeof(RectTransform));
            freeButton.SetActive(false);
            freeButton.transform.SetParent(GameObject.Find("HomePage").transform, false);
            var freeChestButton = freeButton.AddComponent<FreeChestButton>();
            freeChestButton.HoursToReset = 24;
            freeChestButton.canvasGroup = freeButton.AddComponent<CanvasGroup>();
            freeChestButton.buttonDock = UI<Button>("FreeChestButtonDock", freeButton.transform).gameObject;
            freeChestButton.buttonDock.GetComponent<Button>().onClick.AddListener(freeChestButton.DisplayChest);
            Text(freeChestButton.buttonDock.transform, "FreeChestButtonText").text = "Free chest";
            Engine.SetField(freeChestButton, "gameHasStarted", _gameIsStarted);
        }

        /// <summary>
        /// Before a level starts, a video gives it a hint more (the start bonus, offered until the
        /// level starts or it is taken); on the game-over panel, a video skips to the next level.
        /// </summary>
        static void BuildStartAndSkipByRV()
        {
            // The start RV object is built inactive under the in-game panel, given all its fields,
            // then activated at the end of this block, so StartRVButton starts with them set.
            var startRV = new GameObject("StartRV", typeof(RectTransform));
            startRV.SetActive(false);
            startRV.transform.SetParent(Object.FindObjectOfType<UIPanelInGame>().transform, false);
            var start = startRV.AddComponent<StartRVButton>();
            var root = UI<RectTransform>("StartRVRoot", startRV.transform).gameObject;
            var dock = UI<RectTransform>("StartRVDock", root.transform).gameObject;
            // The taken event is created here, handed to the button, and listened to below.
            var taken = Asset<AAGameEvent>("OnStartRVTaken");
            // The button's fields: the started flag, a new StartRVTaken flag, an interstitial
            // count, the root and dock objects, the taken event and the current level.
            foreach (var (field, value) in new (string, object)[] { ("GameHasStarted", _gameIsStarted), ("StartRVTaken", Asset<GlobalBool>("StartRVTaken")),
                         ("FS_INTERSTITIAL_SHOWN_COUNT", Asset<GlobalInt>("FS_INTERSTITIAL_SHOWN_COUNT")), ("Root", root), ("RVDock", dock),
                         ("OnStartRVTaken", taken), ("CurrentLevel", CurrentLevel.instance) })
                Engine.SetField(start, field, value);
            var startButton = Button("StartRVButton", dock.transform, start.OnRvClicked);
            startButton.gameObject.AddComponent<ButtonScaleAnim>();
            Text(startButton.transform, "StartRVText").text = "+1 hint (video)";
            // When the bonus is taken, the hint count goes up by one and then the hint button runs
            // OnGameManagerStarted, in that order. ButtonHint.instance must exist;
            // BuildHomeButtons creates the hint during BuildMenus.
            Listen<AAGameEventListener>(startRV, taken, Calls(() => ButtonHint.instance.HintAmount++, () => ButtonHint.instance.OnGameManagerStarted()));
            // Only a start event carrying true reaches the button.
            Listen<AAGameEventListenerBool>(startRV, _gameHasStartedEvent, Calls<UnityEventBool, bool>(started => { if (started) start.OnGameManagerStarted(); }));
            startRV.SetActive(true);

            // The skip button sits under the game-over panel's content parent, which Panel made.
            // It is built inactive and activated at the end.
            var skipObject = new GameObject("SkipLevelRVButton", typeof(RectTransform));
            skipObject.SetActive(false);
            skipObject.transform.SetParent(Object.FindObjectOfType<UIPanelGameOver>().panelParent.transform, false);
            var skip = skipObject.AddComponent<SkipLevelRVButton>();
            skip.canvasGroup = skipObject.AddComponent<CanvasGroup>();
            // The skip button holds this event; the listener below answers it by calling
            // GameManager.Instance.SkipLevel.
            skip.onClickedSkipLevelWithRVGameOverUI = Asset<AAGameEvent>("onClickedSkipLevelWithRVGameOverUI");
            var skipButton = skipObject.AddComponent<Button>();
            // Two click listeners run in the order they were added: DoSkip first, then the press
            // animation.
            skipButton.onClick.AddListener(skip.DoSkip);
            skipObject.AddComponent<ButtonOnClickedSound>();
            var animation = skipObject.AddComponent<ButtonAnimation>();
            animation.button = skipButton;
            skipButton.onClick.AddListener(animation.OnClicked);
            Text(skipObject.transform, "SkipLevelRVText").text = "Skip level";
            var icon = Text(skipObject.transform, "SkipLevelRVIcon");
            icon.text = "(video)";
            // The refresher gets the video icon text as its RV dock.
            skipObject.AddComponent<RVCoroutineRefresher>().RVDock = icon.gameObject;
            Listen<AAGameEventListener>(skipObject, skip.onClickedSkipLevelWithRVGameOverUI, Calls(() => GameManager.Instance.SkipLevel()));
            skipObject.SetActive(true);
        }

        /// <summary>
        /// The level list settings: one list of ten levels, each a level container in Resources
        /// whose prefab holds the game's level data, the level manager.
        /// </summary>
        static void BuildLevelLists()
        {
            // One level prefab serves all ten containers; its level data is the shared level
            // manager.
            var level = Engine.NewPrefab("Level").AddComponent<LevelInterface>();
            level.levelDatas = _levelManager;
            // The tutorial and bonus path lists stay empty; only the main list is filled.
            var list = new LevelList { _name = "Levels", _tutoLevelsPath = new List<string>(), _levelsPath = new List<string>(), _bonusLevelsPath = new List<string>() };
            // i runs from 1 to 10, giving container levelNum i and resource path Levels/i. Level
            // 3, for example, is at Levels/3 and is third in the list.
            for (int i = 1; i <= 10; i++)
            {
                var container = ScriptableObject.CreateInstance<UILevelDataSO>();
                container.levelNum = i;
                container.levelPrefab = level;
                list._levelsPath.Add("Levels/" + i);
                Engine.AddResource("Levels/" + i, container);
            }
            // The level manager interface gets its list and two new flags inside the callback
            // passed to Engine.NewAsset.
            Engine.NewAsset<LevelManagerInterface>(levels =>
            {
                Engine.SetField(levels, "_levelLists", new List<LevelList> { list });
                Engine.SetField(levels, "TUTO_LEVEL", Asset<GlobalBool>("TUTO_LEVEL"));
                Engine.SetField(levels, "BONUS_LEVEL", Asset<GlobalBool>("BONUS_LEVEL"));
            });
        }

        /// <summary>
        /// The input helpers over the game: the joystick in its area, whose thumb follows a drag,
        /// and the swipe control, whose object a swipe moves while a level is played; the spinner
        /// that turns while a level is played. On the success panel: the cover that a tap anywhere
        /// clicks the next button through, and the photo of the board, shown on its own canvas in a
        /// rounded frame.
        /// </summary>
        static void BuildHelpers()
        {
            // The joystick canvas is covered by a stretched image that carries the ETC area.
            var joystickCanvas = UI<Canvas>("JoystickCanvas", null);
            var area = Stretched<Image>("JoystickArea", joystickCanvas.transform);
            area.gameObject.AddComponent<ETCArea>();
            var joystick = UI<AAJoystick>("Joystick", area.transform);
            var settings = ScriptableObject.CreateInstance<AAJoystickSettings>();
            // Dead radius 0.2; swipe lerp and coefficient both 1.
            settings.deadRadius = 0.2f;
            settings.swipeLerp = settings.swipeCoef = 1;
            Engine.SetField(joystick, "settings", settings);
            joystick.canvasGroup = joystick.gameObject.AddComponent<CanvasGroup>();
            joystick.thumbTransform = UI<RectTransform>("JoystickThumb", joystick.transform);
            // The thumb transform is stored both on the joystick and in its thumbRect field.
            Engine.SetField(joystick, "thumbRect", joystick.thumbTransform);
            // The joystick's three event objects are created here rather than left null.
            joystick.onMoveStart = new OnMoveStartHandler();
            joystick.onMoveEnd = new OnMoveEndHandler();
            joystick.onShortTap = new OnShortTapHandler();

            var swipe = new GameObject("SwipeControl").AddComponent<SwipeControlSystem>();
            swipe.onMoveStart = new OnMoveStartHandler();
            swipe.onMoveEnd = new OnMoveEndHandler();
            // The swipe control hears each start event with its bool.
            Listen<AAGameEventListenerBool>(swipe.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(swipe.OnGameHasStarted));
            // Direct action on the swipe object, driven by the Horizontal and Vertical axes.
            var direct = swipe.gameObject.AddComponent<ETCSetDirectActionTransform>();
            direct.axisName1 = "Horizontal";
            direct.axisName2 = "Vertical";
            // The spinner sits on the in-game panel and is driven by the fixed update bool event.
            // The claim wheel's arrow in BuildRewards uses the same ONFixedUpdate method, but on
            // the per-frame event.
            var spinner = UI<ConstantRotation>("Spinner", Object.FindObjectOfType<UIPanelInGame>().transform);
            Listen<AAGameEventListenerBool>(spinner.gameObject, _onFixedUpdateBool, Calls<UnityEventBool, bool>(spinner.ONFixedUpdate));

            var success = Object.FindObjectOfType<UIPanelSuccess>();
            // A clear image covers the success panel's content, so taps anywhere on it reach the
            // tap component while nothing is drawn.
            var tap = Stretched<Image>("TapAnywhere", success.panelParent.transform);
            tap.color = Color.clear;
            // The tap is forwarded to the Button of the next level button that BuildMenus made.
            Engine.SetField(tap.gameObject.AddComponent<TapAnywhereToTriggerClickButton>(), "button", success.buttonNextLevel.GetComponent<Button>());

            // The photo UI on the success panel: a procedural image with one rounded edge of
            // radius 20, a preview, a live view, a scale slider starting at 0.5, and buttons to
            // save and to turn on the camera.
            var takePhoto = UI<CanvasTakePhoto>("TakePhoto", success.panelParent.transform);
            takePhoto.gameObject.AddComponent<ProceduralImage>();
            takePhoto.gameObject.AddComponent<OnlyOneEdgeModifier>().Radius = 20;
            takePhoto.image = UI<Image>("PhotoPreview", takePhoto.transform);
            takePhoto.imageRaw = UI<RawImage>("LiveView", takePhoto.transform);
            takePhoto.sliderScale = UI<Slider>("PhotoScale", takePhoto.transform);
            takePhoto.sliderScale.value = 0.5f;
            Button("PhotoButton", takePhoto.transform, () => takePhoto.OnClickedSavePic());
            Button("CameraButton", takePhoto.transform, takePhoto.OnClickedTurnOnCam);
            // The photo player shows its photo on its own inactive canvas, in a frame rounded by
            // 0.1. Its renderer list starts empty, and the close button calls HidePhoto.
            var player = new GameObject("PhotoPlayer").AddComponent<CanvasPhotoPlayer>();
            var photoCanvas = UI<Canvas>("PhotoCanvas", player.transform);
            photoCanvas.gameObject.SetActive(false);
            var frame = UI<ProceduralImage>("PhotoFrame", photoCanvas.transform);
            frame.gameObject.AddComponent<UniformModifier>().Radius = 0.1f;
            Engine.SetField(player, "canvas", photoCanvas.gameObject);
            Engine.SetField(player, "imagePhoto", UI<RawImage>("Photo", frame.transform));
            Engine.SetField(player, "_renderersToHide", new List<Renderer>());
            Button("ClosePhotoButton", photoCanvas.transform, player.HidePhoto);
        }

        /// <summary>
        /// A UI element stretched over all of its parent.
        /// </summary>
        static T Stretched<T>(string name, Transform parent) where T : Component
        {
            // Anchors go to the parent's corners; pivot and offsets stay as UI made them.
            var element = UI<T>(name, parent);
            var rect = (RectTransform) element.transform;
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            return element;
        }

        /// <summary>
        /// The coins and what spends them: the balance (the currency asset, made at the first game
        /// scene of a run, with the upgrade settings), the counter over the menus and the level
        /// with the cheat button that gives 1000 coins, the reward manager that flies coins to
        /// the counter, and the upgrade panel of the in-game panel, offered until the level starts.
        /// </summary>
        static void BuildCoinsAndUpgrades()
        {
            // This builder runs for every game scene built, so the currency and upgrade settings
            // are created only while the reward settings have no currency yet. A later game or
            // daily scene reuses them.
            var rewardSettings = RewardManagerSettings.instance;
            if (rewardSettings.currency == null)
            {
                rewardSettings.currency = Asset<TalraTia.Tech.Items.Currency>("AADalmevanCoin");
                // Each currency addition raises _onCollectCoin, which the quests manager hears.
                // The lambda reads the static field when it runs, and MetaAssets set that field in
                // Run.
                rewardSettings.currency.OnCurrencyAdded += currency => _onCollectCoin.Raise();
                var upgradeSettings = ScriptableObject.CreateInstance<UpgradeManagerSettings>();
                upgradeSettings.useUpgradeButtons = Asset<GlobalBool>("useUpgradeButtons");
                upgradeSettings.useUpgradeButtons.value = true;
                // Upgrade 1 starts at 10 with base 2 and multiplier 1.5; upgrade 2 at 100 with 1
                // and 1.5; upgrade 3 at 50 with 2 and 1. All three are paid in the new currency.
                upgradeSettings.UpgradeButton1 = UpgradeSettings("1", 10, 2, 1.5f, rewardSettings.currency);
                upgradeSettings.UpgradeButton2 = UpgradeSettings("2", 100, 1, 1.5f, rewardSettings.currency);
                upgradeSettings.UpgradeButton3 = UpgradeSettings("3", 50, 2, 1f, rewardSettings.currency);
            }
            // A new coin total event is made on every build; the counter and the upgrade buttons
            // of this scene share it.
            var onUpdateCoinTotal = Asset<AAGameEvent>("onUpdateCoinTotal");

            // The coin counter is a root canvas whose text is refreshed by ShowCoinTotal each time
            // the event is raised.
            var counter = UI<CoinUiParent>("CoinCounter", null);
            counter.canvas = counter.gameObject.AddComponent<Canvas>();
            counter.canvasGroup = counter.gameObject.AddComponent<CanvasGroup>();
            counter.textCoin = Text(counter.transform, "CoinTotal");
            Engine.SetField(counter, "onUpdateCoinTotal", onUpdateCoinTotal);
            Listen<AAGameEventListener>(counter.gameObject, onUpdateCoinTotal, Calls(counter.ShowCoinTotal));
            // The cheat button adds its own Button and calls OnClickedButtonGive1000Coins.
            var give = UI<ButtonGive1000Coins>("Give1000CoinsButton", counter.transform);
            give.gameObject.AddComponent<Button>().onClick.AddListener(give.OnClickedButtonGive1000Coins);

            // The flying coin prefab: a CoinUI with an image child whose transform is the coin
            // renderer.
            var coinUI = Engine.NewPrefab("CoinUI");
            var coin = coinUI.AddComponent<CoinUI>();
            coin.rect = coinUI.AddComponent<RectTransform>();
            var coinImage = Engine.NewPrefab("CoinUIImage");
            coinImage.transform.SetParent(coinUI.transform);
            coinImage.AddComponent<Image>();
            coin.coinRenderer = coinImage.transform;
            // The reward manager flies coins from that prefab to the counter's text. It reloads on
            // the main scene's reload event and reacts to temporary event refreshes.
            var rewardManager = UI<RewardManager>("RewardManager", counter.transform);
            Engine.SetField(rewardManager, "coinUiParent", counter);
            Engine.SetField(rewardManager, "coinUIPrefab", coin);
            Engine.SetField(rewardManager, "coinDestination", counter.textCoin.transform);
            Listen<AAGameEventListener>(rewardManager.gameObject, _onMainSceneWillBeReload, Calls(rewardManager.OnMainSceneWillBeReloaded));
            Listen<AAGameEventListenerTemporaryEventTypeBool>(rewardManager.gameObject, _onTemporaryEventRefresh,
                Calls<UnityEventTemporaryEventTypeBool, TemporaryEventType, bool>(rewardManager.OnTemporaryEventsRefreshed));

            // Built on the in-game panel from BuildMenus, starting at alpha 0.
            var inGame = Object.FindObjectOfType<UIPanelInGame>().transform;
            var panel = UI<UpgradeManager>("UpgradePanel", inGame);
            panel.canvasGroup = panel.gameObject.AddComponent<CanvasGroup>();
            panel.canvasGroup.alpha = 0;
            var buttons = new System.Collections.Generic.List<UpgradeButton>();
            // The upgrade settings made above, or on an earlier build, through
            // UpgradeManagerSettings.instance.
            var upgrades = UpgradeManagerSettings.instance;
            foreach (var settings in new[] { upgrades.UpgradeButton1, upgrades.UpgradeButton2, upgrades.UpgradeButton3 })
            {
                // Each button is named from its upgrade's NAME, UpgradeButton1 to UpgradeButton3.
                // It is built inactive, so its Awake waits until all buttons and the first one's
                // tutorial fields are set.
                var go = new GameObject("UpgradeButton" + settings.NAME.value, typeof(RectTransform));
                go.SetActive(false);
                go.transform.SetParent(panel.transform, false);
                var upgrade = go.AddComponent<UpgradeButton>();
                go.AddComponent<Button>().onClick.AddListener(upgrade.OnClicked);
                go.AddComponent<ButtonOnClickedSound>();
                // Each button gets its upgrade asset, level and price texts, the Level prefix and
                // an empty grey-scale image list. It holds and hears the same coin total event.
                Engine.SetField(upgrade, "_upgradeButtonSO", settings);
                Engine.SetField(upgrade, "textLevel", Text(go.transform, "UpgradeLevel" + settings.NAME.value));
                Engine.SetField(upgrade, "textPrice", Text(go.transform, "UpgradePrice" + settings.NAME.value));
                Engine.SetField(upgrade, "stringLevel", "Level ");
                Engine.SetField(upgrade, "imagesToGreyScaleIfSoon", new System.Collections.Generic.List<Image>());
                Engine.SetField(upgrade, "OnUpdateCoinEvent", onUpdateCoinTotal);
                Listen<AAGameEventListener>(go, onUpdateCoinTotal, Calls(upgrade.OnUpdateCoinsEvent));
                buttons.Add(upgrade);
            }
            // The hand of the first upgrade.
            var first = buttons[0];
            // Only buttons[0] gets the tutorial component, the hand and the show and hide events.
            var tuto = first.gameObject.AddComponent<ButtonUpgradeTuto>();
            var hand = UI<Animator>("UpgradeHand", panel.transform);
            // The hand starts hidden.
            hand.gameObject.SetActive(false);
            Text(hand.transform, "UpgradeHandText").text = "Tap to upgrade";
            var handTuto = hand.gameObject.AddComponent<UpgradeHandTuto>();
            Engine.SetField(handTuto, "isShowingUpgradeHandTuto", Asset<GlobalBool>("isShowingUpgradeHandTuto"));
            Engine.SetField(handTuto, "myUpgradeButton", first);
            tuto.animator = hand;
            var onShowHand = Asset<AAGameEvent>("onShowHandTutoUpgrade");
            var onHideHand = Asset<AAGameEvent>("onHideHandTutoUpgrade");
            Engine.SetField(first, "buttonUpgradeTuto", tuto);
            Engine.SetField(first, "onShowHandTutoUpgrade", onShowHand);
            Engine.SetField(first, "onHideHandTutoUpgrade", onHideHand);
            // Show calls tuto.SHOW. Hide turns the hand off for this button only, which is passed
            // by its object name.
            Listen<AAGameEventListener>(first.gameObject, onShowHand, Calls(tuto.SHOW));
            Listen<AAGameEventListener>(first.gameObject, onHideHand, Calls(() => tuto.SetActiveOnlyMyUpgradeButtonUpgradeHandTuto(false, first.name)));
            // Activated only after all of the wiring above.
            foreach (var button in buttons)
                button.gameObject.SetActive(true);

            // The panel gets the started flag and the three buttons, and hears both the game
            // manager's start and the game start.
            Engine.SetField(panel, "gameHasStarted", _gameIsStarted);
            Engine.SetField(panel, "buttons", buttons);
            Listen<AAGameEventListener>(panel.gameObject, _onGameManagerStarted, Calls(panel.OnGameManagerStarted));
            Listen<AAGameEventListenerBool>(panel.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(panel.OnGameStarted));
        }

        /// <summary>
        /// The coins earned: in the success panel the level's reward (claim, claim x5 with a video,
        /// no thanks) and its claim wheel, whose arrow turns until stopped and picks the multiplier;
        /// the confetti of the menu; over the menus the offline earnings, checked when the game
        /// manager starts; the 3D coin that the reward manager spawns, with its pooled collect effect.
        /// </summary>
        static void BuildRewards(GameManagerEventHandler handler)
        {
            // Turns the reward manager on every time a game scene is built.
            var rewardSettings = RewardManagerSettings.instance;
            rewardSettings.useRewardManager.value = true;
            var success = Object.FindObjectOfType<UIPanelSuccess>();
            // The level's reward panel goes into the success panel's content parent.
            var reward = UI<UICollectRewardContainer>("RewardPanel", success.panelParent.transform);
            reward.canvasGroup = reward.gameObject.AddComponent<CanvasGroup>();
            reward.container = UI<RectTransform>("RewardContent", reward.transform).gameObject;
            var content = reward.container.transform;
            reward.textCountCoins = Text(content, "RewardCoins");
            // Targets the coin counter's text, built just before by BuildCoinsAndUpgrades.
            reward.targetUICoin = Object.FindObjectOfType<CoinUiParent>().textCoin.rectTransform;
            // Claim, claim x5 and no thanks are buttons whose extra component is stored: a claim
            // component for the first two, a canvas group for no thanks.
            reward.claimBtn = Button("ClaimButton", content, reward.OnClickedClaim).gameObject.AddComponent<UIButtonClaim>();
            reward.claimRvBtn = Button("ClaimX5Button", content, reward.OnClickedClaimX5).gameObject.AddComponent<UIButtonClaim>();
            reward.noThanksBtn = Button("NoThanksButton", content, reward.OnClickedNoThanks).gameObject.AddComponent<CanvasGroup>();
            // The claim wheel button calls OnClickedClaimXX and is not stored on the panel.
            Button("ClaimWheelButton", content, reward.OnClickedClaimXX);
            // No thanks waits 1.5 before it fades; its fade duration asset gets no value here.
            var fadeDelay = Asset<GlobalFloat>("noThanksFadeDelay");
            fadeDelay.value = 1.5f;
            Engine.SetField(reward, "noThanksFadeDelay", fadeDelay);
            Engine.SetField(reward, "noThanksFadeDuration", Asset<GlobalFloat>("noThanksFadeDuration"));
            // Raising this event acts like the Next button, since both call the handler's
            // OnClickedNextLevelButtonSuccessUI.
            reward.OnClickedNextLevelEvent = Asset<AAGameEvent>("OnClickedNextLevelEvent");
            Listen<AAGameEventListener>(reward.gameObject, reward.OnClickedNextLevelEvent, Calls(handler.OnClickedNextLevelButtonSuccessUI));

            // The claim wheel starts inactive and forced to init, with four equal ratios and
            // multipliers 1, 2, 3 and 5. Its arc and text arrays start empty, and prefabs for both
            // are kept for the pie.
            var wheel = UI<UIClaimWheel>("ClaimWheel", content);
            wheel.gameObject.SetActive(false);
            reward.claimRvXXBtn = wheel;
            wheel.forceInit = true;
            wheel.ratios = new[] { 1f, 1f, 1f, 1f };
            wheel.textCoefs = new[] { 1, 2, 3, 5 };
            wheel.arcs = new ThisOtherThing.UI.Shapes.Arc[0];
            wheel.texts = new TextMeshProUGUI[0];
            wheel.pieParent = UI<RectTransform>("WheelPie", wheel.transform);
            wheel.arcPrefab = Engine.NewPrefab("WheelSlice").AddComponent<ThisOtherThing.UI.Shapes.Arc>();
            wheel.textPrefab = Engine.NewPrefab("WheelSliceText").AddComponent<TextMeshProUGUI>();
            // The arrow turns at speed 7 on the per-frame bool event.
            var arrow = UI<ConstantRotation>("WheelArrow", wheel.transform);
            arrow.rotSpeed = 7;
            wheel.arrowTransform = (RectTransform) arrow.transform;
            Listen<AAGameEventListenerBool>(arrow.gameObject, _onUpdateBool, Calls<UnityEventBool, bool>(arrow.ONFixedUpdate));
            // Stops the arrow first, then calls wheel.OnClick, in that order.
            Button("WheelStopButton", wheel.transform, () => { arrow.Stop(); wheel.OnClick(); });
            wheel.buttonClaimXX = UI<UIButtonClaimWheel>("WheelClaimButton", wheel.transform);
            wheel.buttonClaimX1 = UI<UIButtonClaimWheel>("WheelClaimX1Button", wheel.transform);
            wheel.txtClaimCoef = Text(wheel.transform, "WheelCoef");
            wheel.txtAnim = Text(wheel.transform, "WheelCoinText");
            wheel.txtCollectedNumber = Text(wheel.transform, "WheelCollected");
            // The coefficient text, the collected text and the pie background are also the parts
            // the wheel moves.
            wheel.txtNumberToMove = wheel.txtClaimCoef.rectTransform;
            wheel.txtCollectedToMove = wheel.txtCollectedNumber.rectTransform;
            wheel.bgToMove = (RectTransform) wheel.pieParent;
            wheel.hidePanell = UI<RectTransform>("WheelCountUp", wheel.transform).gameObject;

            // The menu from BuildMenus gets confetti on both sides; neither particle system plays
            // on awake.
            var menu = Object.FindObjectOfType<MenuManager>();
            var confettis = UI<UIConfettis>("Confettis", menu.transform);
            menu.uiConfettis = confettis;
            confettis.spawnLeftRight = true;
            ParticleSystem Confetti(string name)
            {
                var particles = UI<ParticleSystem>(name, confettis.transform);
                particles.playOnAwake = false;
                return particles;
            }
            confettis.leftParticleParent = Confetti("ConfettiLeft");
            confettis.rightParticleParent = Confetti("ConfettiRight");

            // Offline earnings over the menu: content hidden, two claim buttons, new total and
            // time ints, and 0.05 as the value used, checked on the game manager's start.
            var offline = UI<UICollectOfflineEarningsContainer>("OfflineEarnings", menu.transform);
            offline.canvasGroup = offline.gameObject.AddComponent<CanvasGroup>();
            var offlineContent = UI<RectTransform>("OfflineContent", offline.transform).gameObject;
            offlineContent.SetActive(false);
            Engine.SetField(offline, "container", offlineContent);
            offline.textCountCoins = Text(offlineContent.transform, "OfflineCoins");
            offline.claimBtn = Button("OfflineClaimButton", offlineContent.transform, offline.OnClickedClaim).gameObject.AddComponent<UIButtonClaim>();
            offline.claimRvBtn = Button("OfflineClaimX5Button", offlineContent.transform, offline.OnClickedClaimX5).gameObject.AddComponent<UIButtonClaim>();
            Engine.SetField(offline, "totalCoinsEarned", Asset<GlobalInt>("totalCoinsEarned"));
            Engine.SetField(offline, "spendTimeInSeconds", Asset<GlobalInt>("spendTimeInSeconds"));
            var coinsPerSecond = Asset<GlobalFloat>("offlineCoinsPerSecond");
            coinsPerSecond.value = 0.05f;
            Engine.SetField(offline, "VALUE_TO_USE", coinsPerSecond);
            Listen<AAGameEventListener>(offline.gameObject, _onGameManagerStarted, Calls(offline.OnGameManagerHasStarted));

            // OnlyDeactivate true: at its end the effect object is deactivated rather than
            // destroyed.
            var effect = Engine.NewPrefab("CoinCollectEffect");
            effect.AddComponent<ParticleSystem>();
            effect.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
            // The 3D coin's value comes from RewardPrefab.GetIconicCoinValue. Its particle is the
            // effect's AAParticleSystem, and it goes to the RewardManager found in the scene.
            var coin = Engine.NewPrefab("Coin3D").AddComponent<Coin3D>();
            coin.value = RewardPrefab.GetIconicCoinValue();
            coin.locator = coin.transform;
            coin.collectParticle = effect.AddComponent<AAParticleSystem>();
            coin.onCollectCoinEvent = Asset<AAGameEventString>("onCollectCoinEvent");
            Engine.SetField(Object.FindObjectOfType<RewardManager>(), "coin3DPrefab", coin);
        }

        /// <summary>
        /// An upgrade named NAME, from level 1 to 10, that gives 5% a level; level 1 costs price0,
        /// each further level priceBase * priceMult times more, paid in the currency.
        /// </summary>
        static UpgradeButtonSO UpgradeSettings(string name, int price0, int priceBase, float priceMult, TalraTia.Tech.Items.Currency coin)
        {
            // Asset names carry the upgrade's name. For 1 they are UpgradeLevel1, UpgradeValue1,
            // UpgradePrice01, UpgradePriceBase1 and UpgradePriceMult1.
            var upgrade = ScriptableObject.CreateInstance<UpgradeButtonSO>();
            upgrade.NAME = (GlobalString) name;
            upgrade.level = Asset<GlobalPlayerPrefsInt>("UpgradeLevel" + name);
            // The persisted level gets 10 in its max field, and the value used is 0.05.
            Engine.SetField(upgrade.level, "max", 10);
            upgrade.VALUE_TO_USE = Asset<GlobalFloat>("UpgradeValue" + name);
            upgrade.VALUE_TO_USE.value = 0.05f;
            upgrade.price0 = Asset<GlobalInt>("UpgradePrice0" + name);
            upgrade.price0.value = price0;
            upgrade.priceBase = Asset<GlobalInt>("UpgradePriceBase" + name);
            upgrade.priceBase.value = priceBase;
            upgrade.priceMult = Asset<GlobalFloat>("UpgradePriceMult" + name);
            upgrade.priceMult.value = priceMult;
            upgrade.coin = coin;
            return upgrade;
        }

        /// <summary>
        /// The menu canvas: the in-game panel with its start button, the success and game-over
        /// panels (hidden until the level ends) and the continue popup.
        /// </summary>
        static void BuildMenus(GameManagerEventHandler handler)
        {
            // The event system is created before the menu canvas and its raycaster.
            new GameObject("EventSystem").AddComponent<EventSystem>();
            // The menu canvas carries the raycaster, menu manager, stars handler and panel manager
            // on one object.
            var canvas = UI<Canvas>("MenuManager", null);
            canvas.gameObject.AddComponent<GraphicRaycaster>();
            var menu = canvas.gameObject.AddComponent<MenuManager>();
            menu.settings = _menuManagerSettings;
            menu.canvas = canvas;
            canvas.gameObject.AddComponent<StarsHandler>();
            var panels = canvas.gameObject.AddComponent<PanelManager>();

            // The in-game panel gets the start flag, its level number progression, and a hidden
            // start button that calls the handler.
            var inGame = Panel<UIPanelInGame>("PanelInGame", canvas.transform);
            menu.uiPanelInGame = inGame.gameObject;
            Engine.SetField(inGame, "useButtonToStart", _useButtonToStart);
            var progression = UI<UIProgression>("LevelProgression", inGame.transform);
            Engine.SetField(progression, "textLevel", Text(progression.transform, "LevelNumber"));
            Engine.SetField(inGame, "currentUiProgression", progression);
            inGame.startButton = Button("StartButton", inGame.transform, handler.OnClickedStartButton);
            inGame.startButton.gameObject.SetActive(false);
            var soundButton = UI<Button>("SoundButton", inGame.transform);
            // The sound toggle uses a Sound off text as its off image.
            var soundToggle = soundButton.gameObject.AddComponent<UIButtonSound>();
            soundToggle.imageNO = Text(soundButton.transform, "SoundOff").gameObject;
            soundToggle.imageNO.GetComponent<TextMeshProUGUI>().text = "Sound off";
            soundButton.onClick.AddListener(soundToggle.OnClicked);
            // Home, replay and hint buttons go into the in-game panel.
            BuildHomeButtons(inGame.transform, handler);
            var bestScore = UI<UITextBestScore>("BestScore", inGame.transform);
            Engine.SetField(bestScore, "container", bestScore.gameObject);
            Engine.SetField(bestScore, "textBestScore", Text(bestScore.transform, "BestScoreText"));
            Engine.SetField(bestScore, "displayTextScore", _displayTextScore);

            // The success panel: a banner localized from LevelEnd/Success, a Next button calling
            // the handler, the skin progression, and a hidden reset button.
            var success = Panel<UIPanelSuccess>("PanelSuccess", canvas.transform);
            menu.uiPanelSuccess = success;
            success.uiBandeau = Banner("SuccessBanner", success.panelParent.transform, "LevelEnd/Success");
            success.buttonNextLevel = Button("NextButton", success.panelParent.transform, handler.OnClickedNextLevelButtonSuccessUI)
                .gameObject.AddComponent<UIButtonNextLevel>();
            success._SkinProgressionView = UI<SkinProgressionView>("SkinProgression", success.panelParent.transform);
            success.uiButtonReset = UI<UIButtonReset>("ResetButton", success.panelParent.transform);
            success.uiButtonReset.gameObject.SetActive(false);

            // The game-over panel: retry and skip call the handler, and its tutorial tip starts
            // hidden for BuildTutorials to fill.
            var gameOver = Panel<UIPanelGameOver>("PanelGameOver", canvas.transform);
            menu.uiPanelGameOver = gameOver;
            gameOver.uiBandeau = Banner("GameOverBanner", gameOver.panelParent.transform, "LevelEnd/Failure");
            Engine.SetField(gameOver, "retryButton", Button("RetryButton", gameOver.panelParent.transform, handler.OnClickedRetryButtonGameOverUI));
            gameOver.buttonNextLevel = Button("SkipButton", gameOver.panelParent.transform, handler.OnClickedSkipButtonGameOverUI)
                .gameObject.AddComponent<UIButtonNextLevel>();
            gameOver.tutoGameOver = UI<UITutoContainerGameOver>("TutoGameOver", gameOver.panelParent.transform);
            gameOver.tutoGameOver.gameObject.SetActive(false);

            // A single continue screen shared by the menu and the game-over panel, with a filled
            // countdown and revive and skip buttons.
            var continueScreen = UI<ContinueScreen>("ContinueScreen", canvas.transform);
            continueScreen.canvasGroup = continueScreen.gameObject.AddComponent<CanvasGroup>();
            continueScreen.fillImageCountdown = UI<Image>("ContinueCountdown", continueScreen.transform);
            continueScreen.fillImageCountdown.type = Image.Type.Filled;
            Button("ReviveButton", continueScreen.transform, continueScreen.OnClickedRevive);
            Button("ContinueSkipButton", continueScreen.transform, continueScreen.OnClickedSkip);
            menu._continueScreen = gameOver.continueScreen = continueScreen;

            // Both level-end panels' canvas groups go into the menu's canvasGroupsToHideAtAwake
            // list.
            Engine.SetField(menu, "canvasGroupsToHideAtAwake", new System.Collections.Generic.List<CanvasGroup>
                { success.container.canvasGroup, gameOver.container.canvasGroup });
            // The same game-over panel serves both with and without a video.
            panels.uiSettings = new PanelManager.UISettings { inGame = inGame, gameOverWithVideo = gameOver, gameOverWithoutVideo = gameOver };

            // On the game manager's start, the in-game panel runs first and then the best score.
            // On a level end, the menu, success panel, game-over panel and best score run in that
            // order.
            Listen<AAGameEventListener>(canvas.gameObject, _onGameManagerStarted, Calls(inGame.OnGameManagerStarted, bestScore.OnGameManagerStarted));
            Listen<AAGameEventListenerBool>(canvas.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(inGame.OnGameHasStarted));
            Listen<AAGameEventListenerIntBoolInt>(canvas.gameObject, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(
                menu.OnLevelCompleted, success.OnLevelCompleted, gameOver.OnLevelCompleted, bestScore.OnLevelCompleted));

            // These four builders need the panels above: the ads buttons and the race go under the
            // in-game panel, the tutorials also use the game-over tip, and the HUD also uses the
            // success panel.
            BuildAdsButtons(inGame.transform);
            BuildTutorials(inGame, gameOver);
            BuildRaceAndFever(inGame.transform, handler);
            BuildLevelHud(canvas.transform, handler, inGame, success);
        }

        /// <summary>
        /// The tutorials of a level played (the menu's fresh start has none): the hand's canvas, and
        /// the logo's fill-UI tutorial with its texts, which the in-game panel shows once when the
        /// level is ready, after the first tutorial is done (GlobalBool.TUTO). The first tutorial is
        /// level 1's for a first-time player: the steps on the cells they show, the pictures shown
        /// when the start button is pressed, and the tip on the game-over panel.
        /// </summary>
        static void BuildTutorials(UIPanelInGame inGame, UIPanelGameOver gameOver)
        {
            // While the fresh start flag is set, as Run sets it, no tutorial is built.
            if (GlobalVariables.instance.freshStart)
                return;
            // The menu canvas, parent of the in-game panel, hosts the tutorial listeners.
            var canvas = inGame.transform.parent.gameObject;
            var hand = UI<CanvasHandTuto>("CanvasHandTuto", null);
            hand.gameObject.AddComponent<Canvas>();
            hand.fingerTuto = Text(hand.transform, "HandTuto").gameObject;
            hand.fingerTuto.GetComponent<TextMeshProUGUI>().text = "(hand)";
            hand.fingerTuto.SetActive(false);

            // The logo's single fill UI holds the tutorial container, inactive, with an animator
            // and a text.
            var logo = UI<UILogo>("Logo", inGame.transform);
            logo.fillUI = new[] { UI<RectTransform>("FillUI", logo.transform).gameObject };
            Engine.SetField(inGame, "logo", logo);
            var tuto = UI<UITutoContainer>("TutoContainer", logo.fillUI[0].transform);
            tuto.gameObject.AddComponent<Animator>();
            tuto.gameObject.SetActive(false);
            Engine.SetField(tuto, "canvasGroup", tuto.GetComponent<CanvasGroup>());
            Engine.SetField(tuto, "text", Text(tuto.transform, "TutoText"));
            // Two tutorial texts in a new list asset.
            var texts = Asset<GlobalListString>("tutoTexts");
            texts.value = new System.Collections.Generic.List<string>
                { "Every cell belongs to one rectangle", "A rectangle that doesn't fit turns red: drag it again" };
            Engine.SetField(tuto, "tutoTexts", texts);
            inGame.tutoContainerHolder = tuto.gameObject;
            // ShowTuto runs on the game manager's start; the container hears both the game start
            // and the level end.
            Listen<AAGameEventListener>(canvas, _onGameManagerStarted, Calls(inGame.ShowTuto));
            Listen<AAGameEventListenerBool>(canvas, _gameHasStartedEvent, Calls<UnityEventBool, bool>(tuto.GameHasStarted));
            Listen<AAGameEventListenerIntBoolInt>(canvas, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(tuto.OnLevelCompleted));

            // The tip gets its text before the first-tutorial check, so it is set for every level.
            var tip = gameOver.tutoGameOver;
            Engine.SetField(tip, "canvasGroup", tip.GetComponent<CanvasGroup>());
            Engine.SetField(tip, "text", Text(tip.transform, "TutoGameOverText"));
            tip.SetText("Tap Retry to play the level again");
            // The rest is built only on level 0, when the TUTO key is not set and the scene is not
            // the daily challenge; otherwise the method ends here.
            if (CurrentLevel.instance.currentLevel != 0 || GlobalBool.GetBoolValueForKey(GlobalBool.TUTO) || LevelManager.IsDailyChallenge())
                return;
            // Only then does the tip hear level ends.
            Listen<AAGameEventListenerIntBoolInt>(canvas, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(tip.OnLevelCompleted));

            var steps = UI<Tuto>("Tuto", inGame.transform);
            // Each step is a text placed at (x, y): the first at (3, 3), then (0, 3) and (1, 0).
            // Each starts hidden.
            var stepTexts = new[]
            {
                (3, 3, "Tap the 1: its rectangle is one cell"),
                (0, 3, "Drag from the 2 over two cells"),
                (1, 0, "Drag from the 3 over three cells"),
            };
            // The array is sized from the table, so steps[i] matches the i-th entry, named
            // TutoStep1 to TutoStep3.
            steps.steps = new GameObject[stepTexts.Length];
            for (int i = 0; i < stepTexts.Length; i++)
            {
                var (x, y, text) = stepTexts[i];
                var step = Text(steps.transform, "TutoStep" + (i + 1));
                step.text = text;
                step.transform.position = new Vector3(x, y, 0);
                step.gameObject.SetActive(false);
                steps.steps[i] = step.gameObject;
            }

            // Three pictures in a root canvas, each with its own canvas group and text and
            // starting hidden. They are named from the list count before each add, giving
            // TutoPicture1 to TutoPicture3.
            var pictures = UI<TutoContainer>("TutoPictures", null);
            pictures.gameObject.AddComponent<Canvas>();
            pictures.images = new System.Collections.Generic.List<Image>();
            foreach (var text in new[] { "Each number is the size of its rectangle", "Drag from a number to draw its rectangle", "Fill the whole grid to win. Tap to play" })
            {
                var image = UI<Image>("TutoPicture" + (pictures.images.Count + 1), pictures.transform);
                image.gameObject.AddComponent<CanvasGroup>();
                Text(image.transform, image.name + "Text").text = text;
                image.gameObject.SetActive(false);
                pictures.images.Add(image);
            }
            // Added after the handler's own listener from BuildMenus, so a press starts the level
            // first and then shows the pictures.
            inGame.startButton.onClick.AddListener(pictures.ShowTuto);
        }

        /// <summary>
        /// Fever events shared by the handler's wiring and the fever panel in BuildRaceAndFever.
        /// </summary>
        static AAGameEvent _addFeverAmount, _onFeverDone, _onFeverTriggered;
        /// <summary>
        /// Race values: one rival counted, the player's share and the challengers' list.
        /// </summary>
        static GlobalInt _totalOpponentRacerCount;
        static GlobalFloat _progressionPourcentPlayer;
        static GlobalListFloat _progressionPourcentChallengers;
        /// <summary>
        /// The fever switch, set true in RaceAndFeverAssets.
        /// </summary>
        static GlobalBool _useFever;

        /// <summary>
        /// The race's and the fever's assets, which last the whole run: the fever settings keep
        /// the fever's amount from one level to the next, and the fever is on: each level adds to
        /// it when it starts and when it is won.
        /// </summary>
        static void RaceAndFeverAssets()
        {
            // The race settings go on the menu settings, which Run has already made.
            _menuManagerSettings.progressBarRaceSettings = ScriptableObject.CreateInstance<ProgressBarRaceSettings>();
            var fever = ScriptableObject.CreateInstance<FeverSettings>();
            // If each addition adds incrementalValue, four additions reach the trigger value of
            // 100; maxAmount is 150.
            fever.incrementalValue = 25;
            fever.acceptableValueToTriggerFever = 100;
            fever.maxAmount = 150;
            fever.fadeSpeed = 3;
            fever.feverBarBlinkSpeed = 5;
            fever.fillColor = Color.yellow;
            // The thresholds ascend. The fill pairs 50 with yellow, 100 with orange and 150 with
            // red; the frame pairs 100 with white and 150 with red.
            fever.fillImageAmountThresholds = new[] { Threshold(50, Color.yellow), Threshold(100, new Color(1, 0.5f, 0)), Threshold(150, Color.red) };
            fever.frameImageAmountThresholds = new[] { Threshold(100, Color.white), Threshold(150, Color.red) };
            _addFeverAmount = Asset<AAGameEvent>("addFeverAmount");
            _onFeverDone = Asset<AAGameEvent>("onFeverDone");
            _onFeverTriggered = Asset<AAGameEvent>("onFeverTriggered");
            _totalOpponentRacerCount = Asset<GlobalInt>("totalOpponentRacerCount");
            _totalOpponentRacerCount.value = 1;
            _progressionPourcentPlayer = Asset<GlobalFloat>("progressionPourcentPlayer");
            _progressionPourcentChallengers = Asset<GlobalListFloat>("progressionPourcentChallengers");
            _useFever = Asset<GlobalBool>("useFever");
            _useFever.value = true;
        }

        /// <summary>
        /// Pairs an amount with its colour.
        /// </summary>
        static FeverSettings.AmountThreshold Threshold(float amount, Color color) => new FeverSettings.AmountThreshold { amount = amount, color = color };

        /// <summary>
        /// On the in-game panel: the race, whose player mark follows the share of the level made
        /// (the handler's progression events, which the board's correct zones raise) and whose
        /// rival runs with the frames, from RaceStart to RaceFinish 100 further; and the fever
        /// meter with its gauge and button: a win adds to it (addFeverAmount), the button raises
        /// onFeverTriggered, which reaches the game manager, and the end comes back as onFeverDone.
        /// </summary>
        static void BuildRaceAndFever(Transform parent, GameManagerEventHandler handler)
        {
            // The handler receives the add and done events, and its OnFeverStart answers
            // onFeverTriggered, which the fever panel holds.
            Engine.SetField(handler, "addFeverAmount", _addFeverAmount);
            Engine.SetField(handler, "onFeverDone", _onFeverDone);
            Listen<AAGameEventListener>(handler.gameObject, _onFeverTriggered, Calls(handler.OnFeverStart));

            // The race is built inactive and activated after its wiring.
            var raceObject = new GameObject("Race", typeof(RectTransform));
            raceObject.SetActive(false);
            raceObject.transform.SetParent(parent, false);
            var race = raceObject.AddComponent<UIRaceProgressionManager>();
            Engine.SetField(race, "totalOpponentRacerCount", _totalOpponentRacerCount);
            // One player mark named You and one rival mark, matching the count of 1 set in
            // RaceAndFeverAssets.
            Engine.SetField(race, "_progressionPlayer", RaceMark("PlayerMark", raceObject.transform, "You"));
            Engine.SetField(race, "_progressionChallengers", new System.Collections.Generic.List<UIRaceProgression> { RaceMark("RivalMark", raceObject.transform, "Rival") });
            Engine.SetField(race, "_progressionPourcentPlayer", _progressionPourcentPlayer);
            Engine.SetField(race, "_progressionPourcentChallengers", _progressionPourcentChallengers);
            // RaceStart stays where it was created, and RaceFinish is placed 100 to its right.
            Engine.SetField(race, "refPos0", UI<RectTransform>("RaceStart", raceObject.transform).transform);
            var finish = UI<RectTransform>("RaceFinish", raceObject.transform);
            finish.anchoredPosition = new Vector2(100, 0);
            Engine.SetField(race, "refPos1", finish.transform);
            // The race hears the forced and incremental progression floats, which the handler
            // holds after BuildLevelHud, and it updates on the bool update event.
            Listen<AAGameEventListenerFloat>(raceObject, _forceProgressionFloat, Calls<UnityEventFloat, float>(race.ForceProgression));
            Listen<AAGameEventListenerFloat>(raceObject, _incrementProgressionFloat, Calls<UnityEventFloat, float>(race.IncrementProgression));
            Listen<AAGameEventListenerBool>(raceObject, _onUpdateBool, Calls<UnityEventBool, bool>(race.OnUpdate));
            // The smiley needs the race manager so the rank event can be given to it.
            BuildSmiley(raceObject.transform, race);
            raceObject.SetActive(true);

            // The fever panel is built inactive, with its fill image starting at 0.
            var feverObject = new GameObject("Fever", typeof(RectTransform));
            feverObject.SetActive(false);
            feverObject.transform.SetParent(parent, false);
            var fever = feverObject.AddComponent<UIPanelFever>();
            fever.imageBack = UI<Image>("FeverBack", feverObject.transform);
            fever.imageFill = UI<Image>("FeverFill", feverObject.transform);
            fever.imageFill.type = Image.Type.Filled;
            fever.imageFill.fillAmount = 0;
            fever.imageBorder = UI<Image>("FeverBorder", feverObject.transform);
            fever.text = Text(feverObject.transform, "FeverText");
            fever.onFeverTriggered = _onFeverTriggered;
            fever.useFever = _useFever;
            var gauge = UI<FillImageFever>("FeverGauge", feverObject.transform);
            gauge.fillImage = gauge.gameObject.AddComponent<Image>();
            gauge.fillImage.type = Image.Type.Filled;

            // The fever button image also blinks. It starts at alpha 0 through its canvas group
            // and is the only trigger button.
            var button = UI<Image>("FeverButton", feverObject.transform);
            fever.buttonFever = button.gameObject.AddComponent<ButtonFever>();
            var group = button.gameObject.AddComponent<CanvasGroup>();
            group.alpha = 0;
            Engine.SetField(fever.buttonFever, "feverButtonCanvasGroup", group);
            Engine.SetField(fever.buttonFever, "triggerButtons", new[] { button.gameObject.AddComponent<Button>() });
            button.gameObject.AddComponent<ButtonOnClickedSound>();
            Engine.SetField(fever.buttonFever, "imageParent", button.transform);
            Engine.SetField(fever.buttonFever, "imageBack", button);
            Engine.SetField(button.gameObject.AddComponent<ImageBlink>(), "image", button);
            Engine.SetField(fever.buttonFever, "imageBorder", UI<Image>("FeverButtonBorder", button.transform));
            Engine.SetField(fever.buttonFever, "imageRayon", UI<Image>("FeverButtonRays", button.transform));
            Engine.SetField(fever.buttonFever, "rayonFadeBack", UI<RectTransform>("FeverButtonRaysBack", button.transform).transform);

            // The panel hears the game start, each update, each addition and the done event.
            Listen<AAGameEventListenerBool>(feverObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(fever.OnGameStarted));
            Listen<AAGameEventListener>(feverObject, _onUpdate, Calls(fever.OnUpdate));
            Listen<AAGameEventListener>(feverObject, _addFeverAmount, Calls(fever.Add1Fever));
            Listen<AAGameEventListener>(feverObject, _onFeverDone, Calls(fever.OnFeverDone));
            feverObject.SetActive(true);
        }

        /// <summary>
        /// A racer's mark with its name.
        /// </summary>
        static UIRaceProgression RaceMark(string name, Transform parent, string racer)
        {
            var mark = UI<UIRaceProgression>(name, parent);
            mark.image = mark.gameObject.AddComponent<Image>();
            // The name text is a child named after the mark, such as PlayerMarkName.
            mark.text = Text(mark.transform, name + "Name");
            mark.text.text = racer;
            return mark;
        }

        /// <summary>
        /// Progression, star and grid events shared by the handler, the level HUD and the race,
        /// created in Run by BuildLevelHudAssets.
        /// </summary>
        static AAGameEvent _incrementProgression, _starsFullEvent, _starsEmptyEvent;
        static AAGameEventBool _incrementProgressionBool, _onGridProgressionStepCompleted;
        static AAGameEventFloat _incrementProgressionFloat, _forceProgressionFloat;
        static AAGameEventInt _forceProgressionInt;
        /// <summary>
        /// The level bar's complete-on-success flag is true; the icon bar's gets no value here.
        /// totalSteps goes to the bonus step bar.
        /// </summary>
        static GlobalBool _completeBarOnSuccess, _completeIconBarOnSuccess;
        static GlobalInt _totalSteps;

        /// <summary>
        /// The level HUD's assets: the level bar's settings (one correct zone a step: a 4x4 board
        /// has 8 zones), the icon bar's and the stars', the events, the texts of the grid's bonus step, the star
        /// sounds, and the star StarsUI loads from Resources, hidden until it is lit (StarsUI hides
        /// it by its scale, which the screen print doesn't show).
        /// </summary>
        static void BuildLevelHudAssets()
        {
            _incrementProgression = Asset<AAGameEvent>("incrementProgression");
            _incrementProgressionBool = Asset<AAGameEventBool>("incrementProgressionBool");
            _incrementProgressionFloat = Asset<AAGameEventFloat>("incrementProgressionFloat");
            _forceProgressionInt = Asset<AAGameEventInt>("forceProgressionInt");
            _forceProgressionFloat = Asset<AAGameEventFloat>("forceProgressionFloat");
            _starsFullEvent = Asset<AAGameEvent>("starsFullEvent");
            _starsEmptyEvent = Asset<AAGameEvent>("starsEmptyEvent");
            _onGridProgressionStepCompleted = Asset<AAGameEventBool>("OnGridProgressionStepCompleted");
            _completeBarOnSuccess = Asset<GlobalBool>("forceFillImageProgressionToOneWhenSuccess");
            _completeBarOnSuccess.value = true;
            _completeIconBarOnSuccess = Asset<GlobalBool>("forceIconBarToOneWhenSuccess");
            _totalSteps = Asset<GlobalInt>("totalSteps");
            _menuManagerSettings.progressBarSettings = ScriptableObject.CreateInstance<ProgressBarSettings>();
            // 1/8 = 0.125 a step, matching the eight zones of a 4x4 board.
            _menuManagerSettings.progressBarSettings.increment = 1f / 8;
            _menuManagerSettings.progressBarIconSettings = ScriptableObject.CreateInstance<ProgressBarIconSettings>();
            _menuManagerSettings.starPanelSettings = ScriptableObject.CreateInstance<StarPanelSettings>();
            _menuManagerSettings.bossCongratulations = "Bonus!";
            _menuManagerSettings.bossCongratulationsNextLevel = "+1 Hint";
            // Each star sound is 0.5 seconds long.
            foreach (var fx in new[] { "PopStar", "StarSucces", "TripleStarSucces", "Fail" })
                _sounds.dicSound[fx] = SoundPrefab(fx, 0.5f);

            // The star prefab is hidden at alpha 0 and has an image, a * text and a particle
            // system that does not play on awake. It is registered as the resource Star.
            var star = Engine.NewPrefab("Star");
            star.AddComponent<RectTransform>();
            var starUI = star.AddComponent<StarUI>();
            starUI.canvasGroup = star.AddComponent<CanvasGroup>();
            starUI.canvasGroup.alpha = 0;
            starUI.star = UI<Image>("StarImage", star.transform);
            starUI.text = Text(star.transform, "StarText");
            starUI.text.text = "*";
            starUI.particle = star.AddComponent<ParticleSystem>();
            starUI.particle.playOnAwake = false;
            Engine.AddResource("Star", star);
        }

        /// <summary>
        /// The level HUD: the bar the settings pick (the level bar, or the icon bar with its stars)
        /// and the star row in the in-game panel, moved by the game manager's progression events
        /// (a correct zone is a step); the grid of the levels toward the next bonus (its last
        /// step, a gift, gives a hint) with the reward bag in the success panel, a step a level won.
        /// </summary>
        static void BuildLevelHud(Transform canvas, GameManagerEventHandler handler, UIPanelInGame inGame, UIPanelSuccess success)
        {
            // The handler gets the five progression events.
            Engine.SetField(handler, "incrementProgression", _incrementProgression);
            Engine.SetField(handler, "incrementProgressionBool", _incrementProgressionBool);
            Engine.SetField(handler, "incrementProgressionFloat", _incrementProgressionFloat);
            Engine.SetField(handler, "forceProgressionInt", _forceProgressionInt);
            Engine.SetField(handler, "forceProgressionFloat", _forceProgressionFloat);

            // bar stays null when progressionBarType matches none of the three types. Each test
            // compares against a different member, so at most one branch builds a bar.
            UIProgression bar = null;
            if (_menuManagerSettings.progressionBarType == PROGRESSION_BAR_TYPE.FillBar)
            {
                // The level bar: a fill image at 0, ten images whose child names equal their field
                // names, a background array, the current and next texts, and the
                // complete-on-success flag.
                var fillBar = UI<FillImage>("LevelBar", inGame.transform);
                fillBar.canvasGroup = fillBar.gameObject.AddComponent<CanvasGroup>();
                fillBar.fillImage = UI<Image>("LevelBarFill", fillBar.transform);
                fillBar.fillImage.type = Image.Type.Filled;
                fillBar.fillImage.fillAmount = 0;
                foreach (var image in new[] { "imageRoundLeft", "imageRoundLeftBorder", "imageRoundRight", "imageRoundRightBorder", "imageFillBorder",
                             "imageFillWhenSuccess", "imageFillBackground", "imageRound", "imageRoundBorder", "fillBackground" })
                    Engine.SetField(fillBar, image, UI<Image>(image, fillBar.transform));
                Engine.SetField(fillBar, "imageFillsBackground", new[] { UI<Image>("imageFillsBackground", fillBar.transform) });
                Engine.SetField(fillBar, "textCurrentLevel", Text(fillBar.transform, "LevelBarCurrent"));
                Engine.SetField(fillBar, "textNextLevel", Text(fillBar.transform, "LevelBarNext"));
                Engine.SetField(fillBar, "forceFillImageProgressionToOneWhenSuccess", _completeBarOnSuccess);
                Engine.SetField(inGame, "fillImage", bar = fillBar);
            }
            if (_menuManagerSettings.progressionBarType == PROGRESSION_BAR_TYPE.Race)
            {
                // The race bar follows the same pattern, with five images.
                var raceBar = UI<FillImageRace>("LevelBar", inGame.transform);
                raceBar.fillImage = UI<Image>("LevelBarFill", raceBar.transform);
                raceBar.fillImage.type = Image.Type.Filled;
                foreach (var image in new[] { "imageRoundLeft", "imageRoundLeftBorder", "imageRoundRight", "imageRoundRightBorder", "imageFillBorder" })
                    Engine.SetField(raceBar, image, UI<Image>(image, raceBar.transform));
                Engine.SetField(raceBar, "textCurrentLevel", Text(raceBar.transform, "LevelBarCurrent"));
                Engine.SetField(raceBar, "textNextLevel", Text(raceBar.transform, "LevelBarNext"));
                Engine.SetField(raceBar, "forceFillImageProgressionToOneWhenSuccess", _completeBarOnSuccess);
                Engine.SetField(inGame, "fillImageRace", bar = raceBar);
            }
            if (_menuManagerSettings.progressionBarType == PROGRESSION_BAR_TYPE.SecondType)
            {
                var iconBar = UI<FillImageWithIcon>("IconBar", inGame.transform);
                // A level of 8 steps; the first Init takes them back, so the gauge starts full.
                iconBar.steps = iconBar.currentStep = 8;
                iconBar.fillImage = UI<Image>("IconBarFill", iconBar.transform);
                iconBar.fillImage.type = Image.Type.Filled;
                // The icon bar gets its IconBarMissing text, three named images, empty outline,
                // back and star parent arrays, and its own complete-on-success flag.
                Engine.SetField(iconBar, "textProgression", Text(iconBar.transform, "IconBarMissing"));
                foreach (var image in new[] { "icon", "backgroundImage", "imageBackShadow" })
                    Engine.SetField(iconBar, image, UI<Image>(image, iconBar.transform));
                Engine.SetField(iconBar, "imagesOutline", new Image[0]);
                Engine.SetField(iconBar, "imageBack", new Image[0]);
                Engine.SetField(iconBar, "starParents", new StarFillIconParent[0]);
                Engine.SetField(iconBar, "forceFillImageProgressionToOneWhenSuccess", _completeIconBarOnSuccess);

                // Three star elements, each with empty and full filled layers stored by layer
                // name.
                var stars = UI<StarsPanel>("StarsPanel", iconBar.transform);
                Engine.SetField(stars, "canvasGroup", stars.gameObject.AddComponent<CanvasGroup>());
                Engine.SetField(stars, "starsFullEvent", _starsFullEvent);
                Engine.SetField(stars, "starsEmptyEvent", _starsEmptyEvent);
                stars.starElements = new System.Collections.Generic.List<StarElement>();
                for (int i = 0; i < 3; i++)
                {
                    var element = UI<StarElement>("StarElement", stars.transform);
                    Engine.SetField(element, "settings", _menuManagerSettings.starPanelSettings);
                    foreach (var layer in new[] { "emptyWhite", "fullYellow" })
                    {
                        var image = UI<Image>(layer, element.transform);
                        image.type = Image.Type.Filled;
                        Engine.SetField(element, layer, image);
                    }
                    stars.starElements.Add(element);
                }
                // The in-game panel and the icon bar point to the same stars panel.
                inGame.starsPanel = iconBar.starsPanel = stars;
                Engine.SetField(inGame, "FillImageIcon", bar = iconBar);
            }

            var starsUI = UI<StarsUI>("Stars", inGame.transform);
            starsUI.canvasGroup = starsUI.gameObject.AddComponent<CanvasGroup>();
            // The star row starts with none lit.
            starsUI.nbActiveStars = 0;
            inGame.starsUI = starsUI;

            // The reward bag on the success panel; its bag field is its own transform.
            var bag = UI<UIRewardPanel>("RewardBag", success.panelParent.transform);
            Engine.SetField(bag, "bag", bag.transform);
            var grid = UI<UIGridManager>("GridProgression", success.panelParent.transform);
            const int levelsToBonus = 4;
            grid.gridProgressionElements = new System.Collections.Generic.List<GridProgressionElement>();
            var cells = new System.Collections.Generic.List<GridProgressionElement>();
            // step <= levelsToBonus makes five iterations, 0 to 4. Four plain elements come first
            // and a gift element last, each as a hidden config labelled 0/4 to 4/4 and a cell
            // whose circle starts in the start colour.
            for (int step = 0; step <= levelsToBonus; step++)
            {
                var config = step < levelsToBonus ? UI<GridProgressionElement>("GridStepConfig", grid.transform) : UI<GridProgressionElementGift>("GridStepConfig", grid.transform);
                config.tileText = Text(config.transform, "GridStepText");
                config.tileText.text = step + "/" + levelsToBonus;
                config.gameObject.SetActive(false);
                grid.gridProgressionElements.Add(config);
                var cell = step < levelsToBonus ? UI<GridProgressionElement>("GridStep", grid.transform) : UI<GridProgressionElementGift>("GridStep", grid.transform);
                cell.imageIcon = UI<Image>("GridStepIcon", cell.transform);
                cell.imageOutline = UI<Image>("GridStepOutline", cell.transform);
                cell.imageBackground = UI<Image>("GridStepCircle", cell.transform);
                cell.imageBackground.color = _menuManagerSettings.colorCircleStart;
                cells.Add(cell);
            }
            // The cells go in the grid's list, the configs in gridProgressionElements.
            Engine.SetField(grid, "list", cells);
            grid.imageRoundLeft = UI<Image>("GridRoundLeft", grid.transform);
            grid.imageRoundLeftBorder = UI<Image>("GridRoundLeftBorder", grid.transform);
            grid.imageRoundRight = UI<Image>("GridRoundRight", grid.transform);
            grid.imageRoundRightBorder = UI<Image>("GridRoundRightBorder", grid.transform);
            grid.imageLineBackground = UI<Image>("GridLine", grid.transform);
            grid.textCurrentLevel = Text(grid.transform, "GridCurrentStep");
            grid.textNextLevel = Text(grid.transform, "GridNextStep");
            grid.OnGridProgressionStepCompleted = _onGridProgressionStepCompleted;

            // The bar of steps to the bonus, with its end element, level and score texts, and a +1
            // hint.
            var toBonus = UI<UiGridStepToBonus>("GridStepToBonus", success.panelParent.transform);
            var stepBar = UI<RectTransform>("GridStepBar", toBonus.transform);
            var stepBarEnd = UI<UIGridStepToBonusElement>("GridStepBarEnd", stepBar);
            stepBarEnd.textBonus = Text(stepBarEnd.transform, "GridBonusLevel");
            Engine.SetField(toBonus, "containerBar", stepBar);
            toBonus.totalSteps = _totalSteps;
            toBonus.textLevel = Text(toBonus.transform, "GridLevel");
            toBonus.textScore = Text(toBonus.transform, "GridScore");
            toBonus.plusOneHintContainer = UI<RectTransform>("PlusOneHintContainer", toBonus.transform).gameObject;
            toBonus.plusOneHint = Text(toBonus.plusOneHintContainer.transform, "PlusOneHint");
            toBonus.plusOneHint.text = "+1";
            // The +1 text starts fully transparent.
            toBonus.plusOneHint.color = new Color(1, 1, 1, 0);

            // On the game manager's start, toBonus runs first and then the zones are counted: a
            // 4x4 board gives 4*4/2 = 8, and integer division makes a 5x5 board give 12. The grid
            // gets the current level modulo 4, so level 6 is step 2, while toBonus gets the plain
            // level.
            Listen<AAGameEventListener>(canvas.gameObject, _onGameManagerStarted, Calls(toBonus.OnGameManagerStarted, () =>
            {
                // Finds the Board built earlier in BuildGame.
                var board = Object.FindObjectOfType<Board>();
                int zones = board.width * board.height / 2;
                inGame.Init(GameManager.Instance.LevelManager.CurrentLevel, zones);
                starsUI.Init(zones);
                grid.Init(CurrentLevel.instance.currentLevel % levelsToBonus, levelsToBonus);
                toBonus.Init(CurrentLevel.instance.currentLevel, levelsToBonus);
            }));
            // Each increment moves the bar and takes a step off the star row.
            Listen<AAGameEventListener>(canvas.gameObject, _incrementProgression, Calls(inGame.Increment, starsUI.RemoveStep));
            Listen<AAGameEventListenerBool>(canvas.gameObject, _incrementProgressionBool, Calls<UnityEventBool, bool>(inGame.Increment));
            Listen<AAGameEventListenerFloat>(canvas.gameObject, _incrementProgressionFloat, Calls<UnityEventFloat, float>(inGame.Increment));
            Listen<AAGameEventListenerInt>(canvas.gameObject, _forceProgressionInt, Calls<UnityEventInt, int>(inGame.ForceProgression));
            Listen<AAGameEventListenerBool>(canvas.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(grid.OnGameHasStarted, toBonus.OnGameHasStarted));
            // On a level end the star row, toBonus and the grid run, then the chosen bar when one
            // was built.
            var levelEnd = Calls<UnityEventIntBoolInt, int, bool, int>(starsUI.OnLevelCompleted, toBonus.OnLevelCompleted, grid.OnLevelCompleted);
            if (bar != null)
                levelEnd.AddListener(bar.OnLevelCompleted);
            Listen<AAGameEventListenerIntBoolInt>(canvas.gameObject, _levelCompletedEvent, levelEnd);
        }

        /// <summary>
        /// AASauce with its ads manager and Unity Ads, which keeps the object for the whole run; the
        /// Unity Ads ids file, the analytics settings AASauce loads (they count the sessions), the
        /// interstitial counter, and the level ends that count towards the next interstitial.
        /// </summary>
        static void BuildAds()
        {
            // The ads ids file is registered as a text resource under
            // AABuildDefines._3PLSettingFile, one key:value pair a line.
            Engine.AddResource(AABuildDefines._3PLSettingFile, new TextAsset(
                "fullscreenIdAndroid:Interstitial_Android\nrewardedIdAndroid:Rewarded_Android\nbannerIdAndroid:Banner_Android\n"));

            // The AASauce object is built inactive and activated only after its fields are set.
            var ads = new GameObject("AASauce");
            ads.SetActive(false);
            ads.AddComponent<AAUnityAds>();
            var sauce = ads.AddComponent<AASauce>();
            Engine.SetField(sauce, "_adsManager", ads.AddComponent<AdsManager>());
            Engine.SetField(sauce, "FS_INTERSTITIAL_COUNT", Asset<GlobalInt>("FS_INTERSTITIAL_COUNT"));
            // AASauce hears each level end.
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
            // The no-ads button is inactive while it is wired. Its event is answered by
            // NoAdsButtonMainView.PurchaseNoAds on the same object.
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
            // Restore calls the restore method of the same ButtonNoAds.
            Button("RestoreNoAdsButton", parent, buttonNoAds.OnClickedRestoreNoAdsButton);

            // The GDPR handler holds its button object and runs on the game manager's start.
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
            // The home object's container is the home button. It also holds a hand text, a
            // hide-everything image, a replay button calling the game-over retry, and the hint
            // button inside its ButtonHint.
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
            // The hint button's canvas group is stored on the home buttons.
            home.buttonHint = hintButton.gameObject.AddComponent<CanvasGroup>();
            Listen<AAGameEventListener>(hint.gameObject, _onGameManagerStarted, Calls(hint.OnGameManagerStarted));
            Listen<AAGameEventListenerBool>(hint.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(hint.OnGameStarted));
            Listen<AAGameEventListener>(home.gameObject, _onGameManagerStarted, Calls(home.OnGameManagerStarted));
            Listen<AAGameEventListenerBool>(home.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(home.OnGameStarted));
        }

        /// <summary>
        /// The main menu over the game, its backdrop taking the touches: tabs for its pages (home,
        /// daily challenges, leaderboard) and the level select page, and the big text shown over
        /// everything.
        /// </summary>
        static void BuildMainMenu()
        {
            // A root canvas with a raycaster and a clear backdrop that takes touches.
            var menu = UI<MainMenu>("MainMenu", null);
            menu.gameObject.AddComponent<Canvas>();
            menu.gameObject.AddComponent<GraphicRaycaster>();
            Stretched<Image>("MainMenuBackdrop", menu.transform).color = Color.clear;
            // The tab pages sit in the content of a masked scroll rect.
            var tabs = menu.gameObject.AddComponent<MultiTabCanvas>();
            Engine.SetField(menu, "multiTabCanvas", tabs);
            var scroll = UI<RestrictedSnappedScrollRect>("PagesViewport", menu.transform);
            scroll.gameObject.AddComponent<RectMask2D>();
            scroll.content = UI<RectTransform>("Pages", scroll.transform);
            Engine.SetField(tabs, "pagesContainer", scroll.content);
            Engine.SetField(tabs, "scrollRect", scroll);
            Engine.SetField(tabs, "defaultPage", 1);

            // The home page: a play button with its level text, the temporary events on it, the
            // daily reward, and a button to the level select.
            var home = MenuPage("HomePage", scroll.content);
            var play = Button("PlayButton", home.transform, null);
            var startHomeTab = play.gameObject.AddComponent<ButtonStartHomeTab>();
            play.onClick.AddListener(startHomeTab.OnClicked);
            startHomeTab.textLevel = Text(play.transform, "PlayLevel");
            BuildTemporaryEvents(play);
            BuildDailyReward(home.transform);
            var toLevels = Button("LevelsButton", home.transform, null);
            toLevels.onClick.AddListener(toLevels.gameObject.AddComponent<ButtonBackLevelSelectCanvas>().OnClicked);

            // The daily challenges and leaderboard pages.
            var daily = MenuPage("DailyChallengesTab", scroll.content);
            menu.dailyChallengeMenu = BuildDailyChallengeMenu(daily, menu.transform);
            var leaderboard = MenuPage("LeaderboardPage", scroll.content);
            menu.leaderboardScrollerController = UI<LeaderboardScrollerController>("Leaderboard", leaderboard.transform);
            BuildLeaderboard(menu.leaderboardScrollerController);

            // The level select: ten buttons from a prefab whose click calls LoadLevel.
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
            // The pages in order are home, daily, leaderboard and level select; the tab indexes
            // below refer to this order. With content 800 wide they would sit at 0, 800, 1600 and
            // 2400.
            tabs.pages = new[] { home, daily, leaderboard, levels };
            // Side by side, as the container's layout group places them.
            for (int i = 0; i < tabs.pages.Length; i++)
                tabs.pages[i].rectTransform.anchoredPosition = new Vector2(i * scroll.content.rect.width, 0);

            // Three toggle tabs in one group; the level select page has no tab.
            var group = menu.gameObject.AddComponent<ToggleGroup>();
            var tabCanvasGroups = new System.Collections.Generic.List<CanvasGroup>();
            Toggle dailyTab = null;
            // Each iteration captures its own index, so turning a tab on selects its page.
            // SetIsOnWithoutNotify lets a page selected another way turn its tab on without
            // calling SelectIndex again.
            foreach (var (tabName, index) in new[] { ("HomeTab", 0), ("DailyTab", 1), ("LeaderboardTab", 2) })
            {
                var tab = UI<Toggle>(tabName, menu.transform);
                tab.group = group;
                tab.onValueChanged.AddListener(isOn => { if (isOn) tabs.SelectIndex(index); });
                tabs.pages[index].onPageSelected.AddListener(() => tab.SetIsOnWithoutNotify(true));
                // The daily tab is kept for the hand; the other two tabs get canvas groups that
                // are handed to the hand.
                if (index == 1) dailyTab = tab;
                else tabCanvasGroups.Add(tab.gameObject.AddComponent<CanvasGroup>());
            }
            // The rank up text starts hidden.
            var rankUp = Text(menu.transform, "RankUpNotification");
            rankUp.text = "Rank up!";
            rankUp.gameObject.SetActive(false);
            Engine.SetField(menu, "leaderboardRankUpNotification", rankUp.gameObject);

            var dailyHand = menu.gameObject.AddComponent<HandDailyChallengeMainMenu>();
            dailyHand.handContainer = Text(dailyTab.transform, "DailyHand").gameObject;
            dailyHand.handContainer.GetComponent<TextMeshProUGUI>().text = "Try the daily challenge";
            dailyHand.imageHideEverything = UI<Image>("DailyHideEverything", menu.transform).gameObject;
            dailyHand.canvasGroupOtherTabs = tabCanvasGroups;
            // Both listeners run on each change of the daily tab: the hand's on any change, the
            // menu's OnClickedTab only when the tab turns on.
            dailyTab.onValueChanged.AddListener(isOn => dailyHand.OnClickedDailyChallengeButtonTab());
            dailyTab.onValueChanged.AddListener(isOn => { if (isOn) menu.dailyChallengeMenu.OnClickedTab(); });

            // The big text over everything, its container at alpha 0.
            var bigText = UI<UITextBigEvent>("BigText", null);
            bigText.gameObject.AddComponent<Canvas>();
            bigText.container = bigText.gameObject.AddComponent<UIPanelContainer>();
            bigText.container.canvasGroup = bigText.gameObject.AddComponent<CanvasGroup>();
            bigText.container.canvasGroup.alpha = 0;
            bigText.text = Text(bigText.transform, "BigTextText");
        }

        /// <summary>
        /// The daily page's calendar: the month's title, the previous and next month and today
        /// buttons, the grid that the menu fills with a button a day from its prefabs (the day's
        /// number and whether it is locked, done or to play), the play button, and the badge on the
        /// menu counting this month's days left to play. Selecting the page sets the calendar up.
        /// </summary>
        static DailyChallengeMenu BuildDailyChallengeMenu(Page page, Transform menu)
        {
            // The menu sits on the daily page, and selecting the page calls SetupDate.
            var daily = UI<DailyChallengeMenu>("DailyChallengeMenu", page.transform);
            page.onPageSelected.AddListener(daily.SetupDate);
            Engine.SetField(daily, "enableDailyChallenges", _enableDailyChallenges);
            Engine.SetField(daily, "totalDailyLevelsAB", _totalDailyLevelsAB);
            // The previous month and today buttons are stored on the menu; the next month button
            // is not.
            Engine.SetField(daily, "prevMonthButton", Button("PrevMonthButton", daily.transform, daily.OnClickedPreviousMonth).gameObject);
            Engine.SetField(daily, "monthText", Text(daily.transform, "MonthText"));
            Button("NextMonthButton", daily.transform, daily.OnClickedNextMonth);
            Engine.SetField(daily, "todayButton", Button("TodayButton", daily.transform, daily.OnTodayButtonClicked).gameObject);
            Engine.SetField(daily, "monthLevelsLayout", UI<GridLayoutGroup>("MonthDays", daily.transform));
            var play = Button("DailyPlayButton", daily.transform, daily.OnPlayButtonClicked);
            Engine.SetField(daily, "playButton", play);
            var playText = Text(play.transform, "DailyPlayText");
            playText.text = "Play";
            Engine.SetField(daily, "playButtonText", playText);
            daily.overlay15Levels = UI<RectTransform>("Overlay15Levels", daily.transform).gameObject;
            // The badge text lies under the main menu and is its notification's number field.
            var badge = Text(menu, "DailyNotification");
            var notification = badge.gameObject.AddComponent<NotificationNumberIcon>();
            Engine.SetField(notification, "textNumber", badge);
            Engine.SetField(daily, "notificationAvailableLevels", notification);

            // dayOfWeekItemPrefab is a bare RectTransform prefab.
            var filler = Engine.NewPrefab("DayFiller");
            filler.AddComponent<RectTransform>();
            Engine.SetField(daily, "dayOfWeekItemPrefab", filler);
            var day = Engine.NewPrefab("DayButton");
            day.AddComponent<RectTransform>();
            day.AddComponent<UIAnimationController>();
            var dayButton = day.AddComponent<DailyChallengeLevelButton>();
            day.AddComponent<Button>().onClick.AddListener(dayButton.OnButtonClicked);
            day.AddComponent<ButtonOnClickedSound>();
            // Adds a text child to the day prefab. The number starts empty, and the three state
            // texts read locked, done and to play.
            TextMeshProUGUI DayText(string name, string text)
            {
                var child = Engine.NewPrefab(name);
                child.transform.SetParent(day.transform);
                var label = child.AddComponent<TextMeshProUGUI>();
                label.text = text;
                return label;
            }
            dayButton.textDayOfMonth = DayText("DayNumber", "");
            dayButton.lockedObject = DayText("DayLocked", "locked").gameObject;
            dayButton.completedObject = DayText("DayDone", "done").gameObject;
            dayButton.incompletedObject = DayText("DayToPlay", "to play").gameObject;
            Engine.SetField(daily, "levelItemPrefab", dayButton);
            return daily;
        }

        /// <summary>
        /// The daily scene: the game scene, whose level is drawn from the date chosen on the
        /// calendar, and the daily challenge manager, which a won level reaches.
        /// </summary>
        static void BuildDailyChallenge()
        {
            // The daily scene is the whole game scene, plus the manager.
            BuildGame();
            var manager = new GameObject("DailyChallengeManager").AddComponent<DailyChallengeManager>();
            // Only won levels reach OnDrawInSameLevelDone; level and score are ignored.
            Listen<AAGameEventListenerIntBoolInt>(manager.gameObject, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(
                (level, success, score) => { if (success) manager.OnDrawInSameLevelDone(); }));
        }

        /// <summary>
        /// Leaderboard assets shared between BuildLeaderboardAssets in Run and BuildLeaderboard in
        /// each game scene.
        /// </summary>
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
            // The sprite list follows the country list, so spriteList[i] is named countries[i],
            // and spriteList[0], FR, becomes the player's flag.
            _flags.countries = new System.Collections.Generic.List<string> { "FR", "US", "GB", "DE", "ES", "IT", "JP", "BR", "CA", "IN" };
            _flags.spriteList = _flags.countries.ConvertAll(country => new Sprite { name = country });
            var flagPool = ScriptableObject.CreateInstance<Dalmevan.Pattern.Random.FlagPool>();
            flagPool.flags = _flags.spriteList;
            // Nicknames for the simulated players.
            var nicknames = ScriptableObject.CreateInstance<NicknameManager>();
            nicknames.nicknames = Asset<GlobalListString>("nicknames");
            nicknames.nicknames.value = new System.Collections.Generic.List<string>
                { "Alex", "Sam", "Mia", "Leo", "Nora", "Hugo", "Ines", "Kenji", "Lucas", "Emma", "Omar", "Zoe" };

            // A row prefab 100 by 5.5, with eight parts made by Part and an empty validation
            // effect list.
            var row = Engine.NewPrefab("LeaderboardRow");
            ((RectTransform) row.AddComponent<RectTransform>()).sizeDelta = new Vector2(100, 5.5f);
            var slot = row.AddComponent<LeaderboardPlayerSlot>();
            Engine.SetField(slot, "_rankTxt", Part<TextMeshProUGUI>(row, "Rank"));
            Engine.SetField(slot, "_flagIcon", Part<Image>(row, "Flag"));
            Engine.SetField(slot, "_playerName", Part<TextMeshProUGUI>(row, "Name"));
            Engine.SetField(slot, "_score", Part<TextMeshProUGUI>(row, "Score"));
            Engine.SetField(slot, "_background", Part<Image>(row, "Background"));
            Engine.SetField(slot, "_rankBackground", Part<Image>(row, "RankBackground"));
            Engine.SetField(slot, "_outline", Part<RectTransform>(row, "Outline").gameObject);
            Engine.SetField(slot, "_medal", Part<Image>(row, "Medal"));
            Engine.SetField(slot, "_fxValidation", new System.Collections.Generic.List<GameObject>());

            _leaderboardData = Asset<LeaderboardData>("LeaderboardData");
            _leaderboardData.slotPrefab = slot;
            // Five slots spaced by 1.
            _leaderboardData.slotCount = 5;
            _leaderboardData.spacing = 1;
            _leaderboardData.pseudoPool = nicknames;
            _leaderboardData.flagPool = flagPool;
            _leaderboardData.PlayerInfo.playerFlag = _flags.spriteList[0];
            _leaderboardRankData = Asset<LeaderboardRankData>("LeaderboardRankData");
            _leaderboardAnimationData = Asset<LeaderboardAnimationData>("LeaderboardAnimationData");
            _leaderboardConfig = Asset<LeaderboardConfigData>("LeaderboardConfigData");
            // The four clips of the climb.
            _leaderboardConfig.rollSFX = new AudioClip { name = "LeaderboardRoll", length = 1.5f };
            _leaderboardConfig.endSFXOneShot = new AudioClip { name = "LeaderboardRanked", length = 0.5f };
            _leaderboardConfig.LeaderboardHideSFX = new AudioClip { name = "LeaderboardHide", length = 0.5f };
            _leaderboardConfig.PlayerRankProgressingSFX = new AudioClip { name = "LeaderboardTick", length = 0.2f };
            _leaderboardConfig.PlayerIdentityFlagSprite = _leaderboardData.PlayerInfo.playerFlag;
            // The upgrade sound joins the dictionary.
            _sounds.dicSound[SoundFX.SOUND_UPGRADE] = SoundPrefab(SoundFX.SOUND_UPGRADE, 0.3f);
            _winLoseRatio = Asset<GlobalPlayerPrefsInt>("winLoseRatio");
            // The win/lose ratio defaults to 50.
            Engine.SetField(_winLoseRatio, "defaultValue", 50);
        }

        /// <summary>
        /// The leaderboard in the game scene: the tab's list around the player (19 rows of the
        /// page) and its name field, the climb over everything that the success panel shows, the
        /// win/lose ratio counted from the level ends, and the player's flag and name over the board
        /// in a level.
        /// </summary>
        static void BuildLeaderboard(LeaderboardScrollerController tab)
        {
            // A name popup with a TMP input; submitting calls OnConfirmPlayerNameClicked and
            // ignores the text.
            var popup = UI<RectTransform>("NamePopup", tab.transform).gameObject;
            var nameInput = UI<TMP_InputField>("PlayerNameInput", popup.transform);
            nameInput.onSubmit.AddListener(text => tab.OnConfirmPlayerNameClicked());
            var list = UI<EnhancedScroller>("LeaderboardList", tab.transform);
            var listRect = (RectTransform) list.transform;
            // 19 rows of 5.5 give a height of 104.5, the row prefab's height times 19.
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

            // The climb canvas and its interaction canvas start disabled.
            var climb = UI<Canvas>("LeaderboardClimb", null);
            climb.enabled = false;
            var interaction = UI<Canvas>("ClimbInteraction", climb.transform);
            interaction.enabled = false;
            var layout = UI<LeaderboardLayout>("ClimbLayout", climb.transform);
            Engine.SetField(layout, "_slotParent", UI<RectTransform>("ClimbSlots", layout.transform));
            Engine.SetField(layout, "_leaderboardData", _leaderboardData);
            layout._leaderboardRankData = _leaderboardRankData;
            Engine.SetField(layout, "_leaderboardAnimationData", _leaderboardAnimationData);
            // Each image field gets a child named from it: the underscore and first letter are
            // dropped, the letter comes back in upper case, and the Image suffix is cut.
            // _darkeningImage (15 characters) gives Climb, D and arkening, so ClimbDarkening. This
            // works only for names that start with _ and end with Image.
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
            // The Leaderboard on the climb canvas ties the config, the canvases and the layout;
            // audio and haptic components are added beside it.
            var leaderboard = climb.gameObject.AddComponent<Leaderboard>();
            Engine.SetField(leaderboard, "_config", _leaderboardConfig);
            Engine.SetField(leaderboard, "_canvas", climb);
            Engine.SetField(leaderboard, "_interactionCanvas", interaction);
            Engine.SetField(leaderboard, "_layout", layout);
            Engine.SetField(climb.gameObject.AddComponent<LeaderboardAudio>(), "_audioSource", climb.gameObject.AddComponent<AudioSource>());
            climb.gameObject.AddComponent<LeaderboardHaptic>();

            // The ratio manager hears each level end through OnSuccess.
            var ratio = new GameObject("WinLoseRatioManager").AddComponent<WinLoseRatioManager>();
            Engine.SetField(ratio, "winLoseRatioSO", _winLoseRatio);
            Listen<AAGameEventListenerIntBoolInt>(ratio.gameObject, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(ratio.OnSuccess));

            // The player badge sits over the board at alpha 0. On the game manager's start it runs
            // INIT on the Board found by name, then the flag's SHOW.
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

        /// <summary>
        /// Meta events shared by the quests, the coins and the temporary events.
        /// </summary>
        static AAGameEvent _onDrawStarted, _onDrawEnded, _onCollectCoin;
        static AAGameEventTemporaryEventTypeBool _onTemporaryEventRefresh, _onTemporaryEventAnimationDone;
        static DailyRewardDatas _dailyRewards;
        static SmileyConfig _smileyConfig;

        /// <summary>
        /// The meta loop's assets: the game's quest list (three held at once) and the global
        /// quests, a goal of three more quests claimed each; the daily rewards, a week of coins;
        /// the smiley's faces; the events of a drag on the board, of coins collected and of the
        /// temporary events; and the coin sounds.
        /// </summary>
        static void MetaAssets()
        {
            var quests = ScriptableObject.CreateInstance<QuestsConfig>();
            // Six quests, each with a type, a goal and coins.
            quests.Quests = new List<QuestData>
            {
                Quest(QuestType.DUEL_TIME, 8, 30), Quest(QuestType.COLLECT_LEVEL, 2, 50), Quest(QuestType.COLLECT_COIN, 3, 40),
                Quest(QuestType.WIN_ANY, 3, 60), Quest(QuestType.FINISH_IN_FIVE_S, 10, 40), Quest(QuestType.WIN_NEW_LEVEL, 2, 50),
            };
            // Five global quests, coin goals 3 to 15 with 0 coins each; their shared reward is
            // 100.
            quests.GlobalQuests = new[] { 3, 6, 9, 12, 15 }.Select(goal => Quest(QuestType.COLLECT_COIN, goal, 0)).ToArray();
            quests.GlobalReward = 100;
            _dailyRewards = ScriptableObject.CreateInstance<DailyRewardDatas>();
            // Seven daily rewards, the seventh being 500.
            foreach (var coins in new[] { 50, 100, 150, 200, 250, 300, 500 })
                _dailyRewards.Rewards.Add(new DailyRewardDatas.DailyReward { Coins = coins });
            _smileyConfig = ScriptableObject.CreateInstance<SmileyConfig>();
            _smileyConfig.DefaultAnimationSprite = new Sprite { name = "SmileyDefault" };
            _smileyConfig.WinAnimationSprite = new Sprite { name = "SmileyWin" };
            _smileyConfig.LoseAnimationSprite = new Sprite { name = "SmileyLose" };
            _onDrawStarted = Asset<AAGameEvent>("onDrawStarted");
            // The draw end event is named makeTurnEvent; the quests manager's field of that name
            // receives it.
            _onDrawEnded = Asset<AAGameEvent>("makeTurnEvent");
            _onCollectCoin = Asset<AAGameEvent>("onCollectCoin");
            _onTemporaryEventRefresh = Asset<AAGameEventTemporaryEventTypeBool>("OnTemporaryEventRefresh");
            _onTemporaryEventAnimationDone = Asset<AAGameEventTemporaryEventTypeBool>("OnAnimationDone");
            // The coin sounds.
            foreach (var fx in new[] { "SFX_Coin", "SFX_Coin_Collect" })
                _sounds.dicSound[fx] = SoundPrefab(fx, 0.5f);
        }

        static QuestData Quest(QuestType type, float goal, int coins)
        {
            var quest = ScriptableObject.CreateInstance<QuestData>();
            quest.Type = type;
            quest.ObjectiveParameter = goal;
            quest.Coins = coins;
            return quest;
        }

        /// <summary>
        /// The quests: the panel (built open so it is found, closed once the game manager starts)
        /// with a row a quest from its prefab (its text, coins, progress bar, and its skip or claim
        /// button) and the global quest with its toggles and claim button; the manager, which the
        /// board's drags, the level ends and starts and the coins collected move on; and the quests
        /// button of the in-game panel, shown while a level is played, with its notification.
        /// </summary>
        static void BuildQuests(Board board)
        {
            // The board and the quests manager share the same two draw events.
            board.onDrawStarted = _onDrawStarted;
            board.onDrawEnded = _onDrawEnded;

            // The quest panel is a root canvas with a clear backdrop.
            var view = UI<QuestsView>("Quests", null);
            view.gameObject.AddComponent<Canvas>();
            view.gameObject.AddComponent<GraphicRaycaster>();
            Stretched<Image>("QuestsBackdrop", view.transform).color = Color.clear;
            view.QuestsParent = UI<RectTransform>("QuestList", view.transform);
            // The row prefab's parts are made by Part.
            var row = Engine.NewPrefab("QuestRow");
            row.AddComponent<RectTransform>();
            var quest = row.AddComponent<QuestUIElement>();
            quest.Desc = Part<TextMeshProUGUI>(row, "QuestDesc");
            quest.RewardQuantity = Part<TextMeshProUGUI>(row, "QuestCoins");
            quest.ProgressParent = Part<RectTransform>(row, "QuestBar");
            quest.ProgressFiller = Part<RectTransform>(quest.ProgressParent.gameObject, "QuestProgress");
            quest.DefaultDock = Part<RectTransform>(row, "QuestDefaultDock").gameObject;
            Part<Button>(quest.DefaultDock, "QuestSkipButton").onClick.AddListener(quest.OnSkipClicked);
            quest.ClaimDock = Part<RectTransform>(row, "QuestClaimDock").gameObject;
            Part<Button>(quest.ClaimDock, "QuestClaimButton").onClick.AddListener(quest.OnClaimClicked);
            view.QuestUIElementPrefab = quest;
            view.GlobalQuestDesc = Text(view.transform, "GlobalQuestProgress");
            view.GlobalQuestReward = Text(view.transform, "GlobalQuestCoins");
            view.GlobalQuestDefaultDock = UI<RectTransform>("GlobalQuestDefaultDock", view.transform).gameObject;
            view.GlobalQuestClaimDock = UI<RectTransform>("GlobalQuestClaimDock", view.transform).gameObject;
            Button("GlobalQuestClaimButton", view.GlobalQuestClaimDock.transform, view.ClaimGlobalReward);
            view.GlobalQuestToggleParent = UI<RectTransform>("GlobalQuestToggles", view.transform);
            view.DefaultGlobalQuestToggle = UI<Image>("GlobalQuestToggle", view.transform);
            view.DefaultGlobalQuestToggle.gameObject.SetActive(false);
            view.UndoneSprite = new Sprite { name = "QuestUndone" };
            view.DoneSprite = new Sprite { name = "QuestDone" };
            view.CoinParent = UI<RectTransform>("QuestCoinsStart", view.transform);
            view.CoinDestination = UI<RectTransform>("QuestCoinsEnd", view.transform);
            view.OnOpenOverlayPriorityPanel = Asset<AAGameEventBool>("OnOpenOverlayPriorityPanel");
            Button("QuestsCloseButton", view.transform, view.Close);
            // Closed on the game manager's start.
            Listen<AAGameEventListener>(view.gameObject, _onGameManagerStarted, Calls(view.Close));

            // The QuestsManager made at the top of BuildGame.
            var manager = Object.FindObjectOfType<QuestsManager>();
            manager.onDrawStarted = _onDrawStarted;
            manager.makeTurnEvent = _onDrawEnded;
            Listen<AAGameEventListener>(manager.gameObject, _onDrawStarted, Calls(manager.OnDrawStarted));
            Listen<AAGameEventListener>(manager.gameObject, _onDrawEnded, Calls(manager.OnDrawEnded));
            Listen<AAGameEventListener>(manager.gameObject, _onCollectCoin, Calls(manager.OnCollectCoin));
            Listen<AAGameEventListenerIntBoolInt>(manager.gameObject, _levelCompletedEvent, Calls<UnityEventIntBoolInt, int, bool, int>(manager.OnGameEnded));
            // Only a start event carrying true counts.
            Listen<AAGameEventListenerBool>(manager.gameObject, _gameHasStartedEvent, Calls<UnityEventBool, bool>(started => { if (started) manager.OnGameStart(); }));

            // The quests button sits on the in-game panel with its own Canvas and raycaster.
            var button = UI<QuestsButton>("QuestsButton", Object.FindObjectOfType<UIPanelInGame>().transform);
            button.button = button.gameObject.AddComponent<Button>();
            button.button.onClick.AddListener(button.DisplayQuests);
            button.gameObject.AddComponent<ButtonOnClickedSound>();
            Engine.SetField(button, "gameHasStarted", _gameIsStarted);
            Engine.SetField(button, "canvas", button.gameObject.AddComponent<Canvas>());
            Engine.SetField(button, "graphicRaycaster", button.gameObject.AddComponent<GraphicRaycaster>());
            button.Notification = Text(button.transform, "QuestsNotification").gameObject;
            button.Notification.GetComponent<TextMeshProUGUI>().text = "!";
        }

        /// <summary>
        /// A part of a prefab: a UI object under it, with the component T.
        /// </summary>
        static T Part<T>(GameObject prefab, string name) where T : Component
        {
            // Each part gets a RectTransform first. When T is RectTransform, GetComponent returns
            // that one rather than adding a second; any other T is added.
            var part = Engine.NewPrefab(name);
            part.AddComponent<RectTransform>();
            part.transform.SetParent(prefab.transform, false);
            return part.GetComponent<T>() ?? part.AddComponent<T>();
        }

        /// <summary>
        /// The daily reward: its manager, with the week of rewards, and its panel, which shows the
        /// days' gifts (from their prefab: the day, the coins once open) when a reward is ready
        /// or the home page's button opens it; and the notifications, cancelled when the game
        /// opens and scheduled for the next reward when it is left.
        /// </summary>
        static void BuildDailyReward(Transform home)
        {
            // The manager holds the week of rewards, and its ready event shows the view.
            var manager = new GameObject("DailyRewardManager").AddComponent<DailyRewardManager>();
            manager.RewardsData = _dailyRewards;
            manager.OnDailyRewardReadyEvent = Asset<AAGameEvent>("OnDailyRewardReadyEvent");

            // The gift prefab: an image with animator, closed, rare and open sprites, and parts
            // for the day, effect, coin and skin.
            var gift = Engine.NewPrefab("DailyGift");
            gift.AddComponent<RectTransform>();
            var giftUI = gift.AddComponent<DailyRewardUIGift>();
            giftUI.ShakingAnim = gift.AddComponent<Animator>();
            giftUI.SpriteImage = gift.AddComponent<Image>();
            giftUI.ClosedDefaultGift = new Sprite { name = "GiftClosed" };
            giftUI.ClosedRareGift = new Sprite { name = "GiftRare" };
            giftUI.OpenedGift = new Sprite { name = "GiftOpen" };
            giftUI.DayText = Part<TextMeshProUGUI>(gift, "GiftDay");
            giftUI.OpenFX = Part<ParticleSystem>(gift, "GiftFX").gameObject;
            giftUI.OpenCoin = Part<RectTransform>(gift, "GiftCoin").gameObject;
            giftUI.OpenCoinText = Part<TextMeshProUGUI>(giftUI.OpenCoin, "GiftCoins");
            giftUI.OpenSkin = Part<Image>(gift, "GiftSkin");

            // The view is a root canvas whose panel starts inactive.
            var view = UI<DailyRewardView>("DailyReward", null);
            view.gameObject.AddComponent<Canvas>();
            view.GiftPrefab = giftUI;
            view.ViewRoot = UI<RectTransform>("DailyRewardPanel", view.transform).gameObject;
            view.ViewRoot.SetActive(false);
            view.GridParent = UI<RectTransform>("DailyRewardDays", view.ViewRoot.transform);
            view.BestGiftParent = UI<RectTransform>("DailyRewardBestDay", view.ViewRoot.transform);
            Button("DailyRewardClaimButton", view.ViewRoot.transform, view.OnClaimClicked);
            Button("DailyRewardCloseButton", view.ViewRoot.transform, view.Hide);
            Listen<AAGameEventListener>(view.gameObject, manager.OnDailyRewardReadyEvent, Calls(view.Show));
            Button("DailyRewardButton", home, view.Show);

            // Both notification helpers sit on one object.
            var notifications = new GameObject("Notifications");
            notifications.AddComponent<NotificationHelper>();
            notifications.AddComponent<NotifAndDailyRewardHelper>();
        }

        /// <summary>
        /// The temporary events: the manager, kept for the whole run, which the game manager's start
        /// asks for a new event (one at a time, 10 minutes each) and a reloaded scene lets ask
        /// again.
        /// </summary>
        static void BuildTemporaryEventsManager()
        {
            var manager = new GameObject("TemporaryEventsManager").AddComponent<TemporaryEventsManager>();
            // DontDestroyOnLoad keeps the manager through scene loads.
            Object.DontDestroyOnLoad(manager.gameObject);
            manager.CurrentLevel = CurrentLevel.instance;
            manager.OnTemporaryEventRefresh = _onTemporaryEventRefresh;
            manager.DurationInSeconds = manager.MinDurationBetweenEvents = 600;
            // It refreshes on the game manager's start and on the main scene's reload.
            Listen<AAGameEventListener>(manager.gameObject, _onGameManagerStarted, Calls(manager.DoRefreshEvents));
            Listen<AAGameEventListener>(manager.gameObject, _onMainSceneWillBeReload, Calls(manager.OnSceneReloaded));
        }

        /// <summary>
        /// A new temporary event: its banner, which slides in over the screen (a mask hides it off
        /// the screen) and then to the play button, whose handler shows the event and its time left.
        /// </summary>
        static void BuildTemporaryEvents(Button play)
        {
            // The play button's handler follows the gold and speed events; both icons start
            // hidden.
            var handler = play.gameObject.AddComponent<PlayButtonTemporaryEventsHandler>();
            handler.TriggeredEvents = new List<TemporaryEventType> { TemporaryEventType.GoldMilestone_3x, TemporaryEventType.SpeedMilestone };
            handler.TimerDock = UI<RectTransform>("PlayEventTimerDock", play.transform).gameObject;
            handler.Timer = Text(handler.TimerDock.transform, "PlayEventTimer");
            handler.GoldIcon = Text(play.transform, "PlayEventGold").gameObject;
            handler.GoldIcon.GetComponent<TextMeshProUGUI>().text = "Gold rush";
            handler.GoldIcon.SetActive(false);
            handler.SpeedIcon = Text(play.transform, "PlayEventSpeed").gameObject;
            handler.SpeedIcon.GetComponent<TextMeshProUGUI>().text = "Speed rush";
            handler.SpeedIcon.SetActive(false);
            // The manager raises _onTemporaryEventRefresh and the view answers it. The view holds
            // _onTemporaryEventAnimationDone as its OnAnimationDone, and this handler hears that
            // event.
            Listen<AAGameEventListenerTemporaryEventTypeBool>(play.gameObject, _onTemporaryEventAnimationDone,
                Calls<UnityEventTemporaryEventTypeBool, TemporaryEventType, bool>(handler.OnTemporaryEventRefreshed));

            var view = UI<TemporaryEventsView>("TemporaryEvents", null);
            view.gameObject.AddComponent<Canvas>();
            view.gameObject.AddComponent<RectMask2D>();
            var dock = UI<RectTransform>("TemporaryEventDock", view.transform);
            // The dock starts 2300 units to the left, outside the masked view.
            dock.localPosition = Vector3.left * 2300;
            view.VisualParentDock = dock.gameObject;
            view.FXCanvas = UI<CanvasGroup>("TemporaryEventFX", dock);
            view.FXItemSelector = ItemSelector(view.FXCanvas.transform);
            view.TitleText = Text(dock, "TemporaryEventTitle");
            view.TitleText.text = "New event!";
            view.EventText = Text(dock, "TemporaryEventText");
            view.Banner = UI<ProceduralImage>("TemporaryEventBanner", dock);
            view.BannerMask = UI<Image>("TemporaryEventBannerMask", dock);
            view.BannerItemSelector = ItemSelector(view.Banner.transform);
            // The view keeps the play button's rect.
            view.PlayButtonReference = (RectTransform) play.transform;
            view.OnAnimationDone = _onTemporaryEventAnimationDone;
            Listen<AAGameEventListenerTemporaryEventTypeBool>(view.gameObject, _onTemporaryEventRefresh,
                Calls<UnityEventTemporaryEventTypeBool, TemporaryEventType, bool>(view.OnTemporaryEventRefreshed));
        }

        /// <summary>
        /// The icons of the three events, each faded by its canvas group.
        /// </summary>
        static TemporaryEventItemSelector ItemSelector(Transform parent)
        {
            // Three docks, each with a CanvasGroup; only the skin dock has an icon image.
            var selector = UI<TemporaryEventItemSelector>("TemporaryEventIcons", parent);
            selector.GoldDock = UI<CanvasGroup>("GoldDock", selector.transform).gameObject;
            selector.SpeedDock = UI<CanvasGroup>("SpeedDock", selector.transform).gameObject;
            selector.SkinDock = UI<CanvasGroup>("SkinDock", selector.transform).gameObject;
            selector.SkinIcon = UI<Image>("SkinIcon", selector.SkinDock.transform);
            return selector;
        }

        /// <summary>
        /// The smiley by the race: the race raises the player's rank when it changes, and the
        /// smiley takes the face of a racer ahead or behind, and at the level's end of a winner or
        /// a loser.
        /// </summary>
        static void BuildSmiley(Transform race, UIRaceProgressionManager raceManager)
        {
            // A new rank event for each race, given to the race manager and heard by the smiley.
            var onRankChanged = Asset<AAGameEventInt>("onRankChanged");
            Engine.SetField(raceManager, "onRankChanged", onRankChanged);
            var smiley = UI<SmileyManager>("Smiley", race);
            smiley.Config = _smileyConfig;
            // The smiley starts on its default sprite and animates its own transform.
            smiley.SpriteRenderer = smiley.gameObject.AddComponent<SpriteRenderer>();
            smiley.SpriteRenderer.sprite = _smileyConfig.DefaultAnimationSprite;
            smiley.AnimatedTr = smiley.transform;
            Listen<AAGameEventListenerInt>(smiley.gameObject, onRankChanged, Calls<UnityEventInt, int>(smiley.OnRankChanged));
            Listen<AAGameEventListenerIntBoolInt>(smiley.gameObject, _levelCompletedEvent,
                Calls<UnityEventIntBoolInt, int, bool, int>((level, success, score) => smiley.OnFinished(success)));
        }

        static Page MenuPage(string name, Transform parent)
        {
            var page = UI<Page>(name, parent);
            page.rectTransform = (RectTransform) page.transform;
            // A new UnityEvent, so the AddListener calls made later on onPageSelected have an
            // object to use.
            page.onPageSelected = new UnityEvent();
            return page;
        }

        /// <summary>
        /// A panel on its own container, with a parent object for its content.
        /// </summary>
        static T Panel<T>(string name, Transform parent) where T : UIPanelInterface
        {
            // Every panel gets a container and a canvas group; a level-end panel also gets a child
            // named with Parent added, such as PanelSuccessParent.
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
            // Localize gets the term and AALocalize the text.
            var banner = UI<UIBandeauSuccessGameOver>(name, parent);
            banner.text = Text(banner.transform, name + "Text");
            banner.text.text = term;
            banner.text.gameObject.AddComponent<Localize>().Term = term;
            banner.text.gameObject.AddComponent<AALocalize>().text = banner.text;
            return banner;
        }

        /// <summary>
        /// A null onClick adds no listener, so callers can attach their own later; the click sound
        /// is added in every case.
        /// </summary>
        static Button Button(string name, Transform parent, UnityAction onClick)
        {
            var button = UI<Button>(name, parent);
            if (onClick != null)
                button.onClick.AddListener(onClick);
            button.gameObject.AddComponent<ButtonOnClickedSound>();
            return button;
        }

        /// <summary>
        /// SetParent with false keeps the local position, rotation and scale; a null parent leaves
        /// the object at the root.
        /// </summary>
        static T UI<T>(string name, Transform parent) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// The parent comes first here and the name second, the reverse of UI.
        /// </summary>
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

        /// <summary>
        /// UnityEvent runs its listeners in the order they were added, so Calls(a, b) runs a, then
        /// b. With no calls it returns an empty event.
        /// </summary>
        static UnityEvent Calls(params UnityAction[] calls)
        {
            var action = new UnityEvent();
            foreach (var call in calls)
                action.AddListener(call);
            return action;
        }

        /// <summary>
        /// E must be a UnityEvent&lt;T&gt; subclass with a parameterless constructor, such as
        /// UnityEventBool.
        /// </summary>
        static E Calls<E, T>(params UnityAction<T>[] calls) where E : UnityEvent<T>, new()
        {
            var action = new E();
            foreach (var call in calls)
                action.AddListener(call);
            return action;
        }

        /// <summary>
        /// The same for two arguments, such as a temporary event type and a bool.
        /// </summary>
        static E Calls<E, T0, T1>(params UnityAction<T0, T1>[] calls) where E : UnityEvent<T0, T1>, new()
        {
            var action = new E();
            foreach (var call in calls)
                action.AddListener(call);
            return action;
        }

        /// <summary>
        /// The same for three arguments, as the level end event uses.
        /// </summary>
        static E Calls<E, T0, T1, T2>(params UnityAction<T0, T1, T2>[] calls) where E : UnityEvent<T0, T1, T2>, new()
        {
            var action = new E();
            foreach (var call in calls)
                action.AddListener(call);
            return action;
        }
    }
}
