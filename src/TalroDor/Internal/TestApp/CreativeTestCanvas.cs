/*
 * A persistent debug panel that edits one CreativeTest settings object, stored as JSON in
 * PlayerPrefs and applied to the running game. Awake makes the panel survive scene loads and hooks
 * scene events. OnEnable or Init loads the settings if they are not loaded yet, and Init then
 * copies them into the widgets. UI callbacks write straight into the shared object, and Exit saves
 * it. Colour inputs are parsed as HTML colour strings, stored in "#RRGGBB" form, and the ground,
 * background and player colours are pushed into the colour manager's per-level table and the main
 * camera.
 */
using System.Collections.Generic;
using TalroDor.Internal.Settings;
using TalroDor.Internal.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace TalroDor.Internal.TestApp
{
	public class CreativeTestCanvas : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake, so the most recently awakened panel is the one other code reaches.
		/// </summary>
		public static CreativeTestCanvas Instance;
		public GlobalVariables globalVariables;
		public CreativeTestCamera creativeTestCamera;
		public Text topColorText;
		public Text bottomColorText;
		public Text playerColorText;
		public Text opponentColorText;
		public Text bgColorText;
		public Text groundColorText;
		public Text wallColorText;
		public Text itemColorText;
		public Text fogColorText;
		public Text waterColorText;
		public Slider playerSizeSlider;
		public Slider opponentsSizeSlider;
		private float planeScaleX;
		private float planeScaleY;
		private float planePosX;
		private float planePosY;
		public InputField topColorField;
		public InputField bottomColorField;
		public InputField fogColorField;
		public InputField groundColorField;
		public InputField playerColorField;
		public InputField opponentColorField;
		/// <summary>
		/// Null until LoadAll runs; every setter below dereferences it, so OnEnable or Init must
		/// have run first.
		/// </summary>
		private CreativeTest creativeTest;
		public CanvasGroup canvasGroup;
		[SerializeField] private CurrentLevel _currentLevel;
		/// <summary>
		/// Working copy of the zero-based level index, changed by the previous/next buttons and
		/// shown one-based; it reaches the CurrentLevel asset only in OnClickedApplyLevel.
		/// </summary>
		[SerializeField] private int currentLevel;
		[SerializeField] private TMP_Text textLevel;
		[SerializeField] private TextMeshProUGUI text_HEAVY_PHYSICS;
		private bool showPlayerTrackPoint;
		private bool showThumbTrackPoint;
		private bool hideFog;
		public Toggle toggleAttackPlayer;
		public Toggle toggleInfiniteBullet;
		public Toggle toggleKillOpponentOneTouch;
		public Toggle toggleMultiplePlayerCanGrabItem;
		public Toggle toggleNoCoins;
		public Toggle toggleFog;
		public Toggle changeColorBackground;
		public Toggle changeItemsColors;
		public Toggle changePlayersColors;
		public Toggle hideArrows;
		public Toggle hideBlood;
		public Toggle hideOpponentsFace;
		public Toggle hidePlayerFace;
		public Toggle hideDamageText;
		public Toggle keepTextures;
		public Toggle removeBackgroundsToggle;
		public Toggle showPlayerTrackPointToggle;
		public Toggle showThumbTrackPointToggle;
		public Toggle overrideChangeSkinDecorEveryTwoLevels;
		public Toggle overrideGradientColorsToggle;
		public Toggle overrideBackgroundColorsToggle;
		public Toggle overridePlayerColorsToggle;
		public Toggle hideFogToggle;
		private bool hideUI;
		/// <summary>
		/// Only canvases this panel itself disabled, so showing the UI again does not re-enable
		/// canvases that were already off.
		/// </summary>
		private readonly List<Canvas> hiddenCanvases = new List<Canvas>();
		/// <summary>
		/// Returns null for text that ColorUtility cannot parse, so callers keep their old value;
		/// named colours such as "red" parse as well as hex.
		/// </summary>
		private Color? GetColorFromString(string color)
		{
			return ColorUtility.TryParseHtmlString(color, out var c) ? c : null;
		}
		/// <summary>
		/// Alpha is dropped, so Color(0, 1, 0, 0.5) becomes "#00FF00"; this is the form stored in
		/// the settings and shown in the labels.
		/// </summary>
		private string GetStringFromColor(Color color)
		{
			return "#" + ColorUtility.ToHtmlStringRGB(color);
		}
		/// <summary>
		/// The chained assignment stores the same normalised string in the settings and the label;
		/// invalid input changes neither, but the stored player colour is still pushed again.
		/// </summary>
		public void ChangePlayerColor(string color)
		{
			if (GetColorFromString(color) is Color c) playerColorText.text = creativeTest.playerColor = GetStringFromColor(c);
			UpdatePlayerColors();
		}
		public void ChangeOpponentColor(string color)
		{
			// This colour and the wall, item, fog, water, top and bottom colours are only stored,
			// not applied to the scene here.
			if (GetColorFromString(color) is Color c) opponentColorText.text = creativeTest.opponentColor = GetStringFromColor(c);
		}
		public void ChangeBGColor(string color)
		{
			if (GetColorFromString(color) is Color c) bgColorText.text = creativeTest.bgColor = GetStringFromColor(c);
			UpdateColors();
		}
		public void ChangeGroundColor(string color)
		{
			if (GetColorFromString(color) is Color c) groundColorText.text = creativeTest.groundColor = GetStringFromColor(c);
			UpdateColors();
		}
		public void ChangeWallColor(string color)
		{
			if (GetColorFromString(color) is Color c) wallColorText.text = creativeTest.wallColor = GetStringFromColor(c);
		}
		public void ChangeItemColor(string color)
		{
			if (GetColorFromString(color) is Color c) itemColorText.text = creativeTest.itemColor = GetStringFromColor(c);
		}
		public void ChangeFogColor(string color)
		{
			if (GetColorFromString(color) is Color c) fogColorText.text = creativeTest.fogColor = GetStringFromColor(c);
		}
		public void ChangeWaterColor(string color)
		{
			if (GetColorFromString(color) is Color c) waterColorText.text = creativeTest.waterColor = GetStringFromColor(c);
		}
		public void ChangeTopColor(string color)
		{
			if (GetColorFromString(color) is Color c) topColorText.text = creativeTest.topColor = GetStringFromColor(c);
		}
		public void ChangeBottomColor(string color)
		{
			if (GetColorFromString(color) is Color c) bottomColorText.text = creativeTest.bottomColor = GetStringFromColor(c);
		}
		public void ChangeSkinDecorEveryTwoLevel(bool _toggleIsOn)
		{
			creativeTest.skinDecorEveryTwoLevels = _toggleIsOn;
		}
		public void GreenScreen()
		{
			// Sets the background to pure green through the normal background path, so the camera
			// updates at once.
			ChangeBGColor("#00FF00");
		}
		public void OnClickedPreviousLevel()
		{
			// Clamped at level index 0; the next button has no upper bound.
			currentLevel = Mathf.Max(0, currentLevel - 1);
			textLevel.text = "Level " + (currentLevel + 1);
		}
		public void OnClickedNextLevel()
		{
			currentLevel++;
			textLevel.text = "Level " + (currentLevel + 1);
		}
		public void OnUnlockAllSkinsClicked()
		{
			foreach (var skin in TalraTia.Tool.Shop.Shop.Instance.items)
				TalraTia.Tool.Shop.Shop.Instance.UnlockWithVirtualMoney(skin);
		}
		public void OnLockAllSkinsClicked()
		{
			foreach (var skin in TalraTia.Tool.Shop.Shop.Instance.items)
				TalraTia.Tool.Shop.Shop.Instance.Lock(skin);
		}
		public void OnClickedApplyLevel()
		{
			// Writes the chosen index into the shared level asset before the reload, so the
			// reloaded level uses it.
			_currentLevel.currentLevel = currentLevel;
			GameManager.Instance.ReloadLevel();
		}
		public void OnClickedEnableHeavyPhysics()
		{
			// Flips the stored flag and refreshes the label so it matches, for example on → "Heavy
			// physics: off".
			creativeTest.heavyPhysics = !creativeTest.heavyPhysics;
			UpdateTextHeavyPhysics();
		}
		private void UpdateTextHeavyPhysics()
		{
			text_HEAVY_PHYSICS.text = "Heavy physics: " + (creativeTest.heavyPhysics ? "on" : "off");
		}
		public void OnClickedAdd1Hour()
		{
			UICollectOfflineEarningsContainer.Add1Hour();
		}
		public void OnClickedButtonNoAds()
		{
		}
		public void ActiavteAllABTests()
		{
			// Sets each listed flag to true; flags not in this array are left as they are.
			var ab = ABTestHandlerSO.instance;
			foreach (var flag in new[] { ab._USE_QUEST, ab._SHOW_SHOP_PAGE_1, ab._SHOW_SHOP_PAGE_2, ab._SHOW_SHOP_PAGE_3, ab._USE_SOUND, ab._USE_NEW_LEVELS,
				ab._USE_SHOP, ab._USE_CHEST_ROOM, ab._USE_DAILY_GIFT, ab._USE_PROGRESSION_SKIN_END, ab._USE_WHEEL_OF_FORTUNE, ab._USE_CLAIM_WHEEL_BUTTON_MINI_GAME })
				flag.Set(true);
		}
		/// <summary>
		/// DontDestroyOnLoad keeps this panel and its settings across scenes, which is why the
		/// scene events below are needed to reapply state to each new scene.
		/// </summary>
		private void Awake()
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			SceneManager.activeSceneChanged += SceneManagerOnactiveSceneChanged;
			SceneManager.sceneLoaded += SceneManagerOnsceneLoaded;
		}
		/// <summary>
		/// A newly active scene brings its own camera and colours, so the stored colours are
		/// applied again.
		/// </summary>
		private void SceneManagerOnactiveSceneChanged(Scene arg0, Scene arg1)
		{
			UpdateColors();
		}
		private void SceneManagerOnsceneLoaded(Scene arg0, LoadSceneMode arg1)
		{
			// Keeps the hidden state for canvases of a newly loaded scene; entries left from
			// earlier scenes stay in the list as destroyed objects.
			if (hideUI) HideUIs();
		}
		public void OnGameManagerStarted()
		{
			Init();
		}
		/// <summary>
		/// OnEnable can run before Init, so the settings are loaded here too.
		/// </summary>
		public void OnEnable()
		{
			CheckCreativeTest();
		}
		/// <summary>
		/// Copies the settings into every widget. The player, ground and background labels are read
		/// from the live game and camera colours, not from the stored strings.
		/// </summary>
		public void Init()
		{
			CheckCreativeTest();
			currentLevel = _currentLevel.currentLevel;
			textLevel.text = "Level " + (currentLevel + 1);
			playerColorText.text = GetStringFromColor(GameManager.Instance.Color("box_selected"));
			groundColorText.text = GetStringFromColor(GameManager.Instance.Color("boxblock"));
			bgColorText.text = GetStringFromColor(Camera.main.backgroundColor);
			topColorText.text = creativeTest.topColor;
			bottomColorText.text = creativeTest.bottomColor;
			opponentColorText.text = creativeTest.opponentColor;
			wallColorText.text = creativeTest.wallColor;
			itemColorText.text = creativeTest.itemColor;
			fogColorText.text = creativeTest.fogColor;
			waterColorText.text = creativeTest.waterColor;
			playerSizeSlider.value = creativeTest.playerSize;
			opponentsSizeSlider.value = creativeTest.opponentsSize;
			toggleAttackPlayer.isOn = creativeTest.attackPlayer;
			toggleInfiniteBullet.isOn = creativeTest.infiniteBullets;
			toggleKillOpponentOneTouch.isOn = creativeTest.killOpponentOneTouch;
			toggleMultiplePlayerCanGrabItem.isOn = creativeTest.multiplePlayerCanGrabItem;
			toggleNoCoins.isOn = creativeTest.noCoins;
			changeColorBackground.isOn = creativeTest.backgroundColors;
			changeItemsColors.isOn = creativeTest.itemsColors;
			changePlayersColors.isOn = creativeTest.playersColors;
			hideDamageText.isOn = creativeTest.hideDamageText;
			keepTextures.isOn = creativeTest.keepTextures;
			removeBackgroundsToggle.isOn = creativeTest.removeBackgrounds;
			showPlayerTrackPointToggle.isOn = showPlayerTrackPoint;
			showThumbTrackPointToggle.isOn = showThumbTrackPoint;
			overrideChangeSkinDecorEveryTwoLevels.isOn = creativeTest.skinDecorEveryTwoLevels;
			overrideGradientColorsToggle.isOn = creativeTest.overrideGradientColors;
			overrideBackgroundColorsToggle.isOn = creativeTest.overrideBackgroundColors;
			overridePlayerColorsToggle.isOn = creativeTest.overridePlayerColors;
			hideFogToggle.isOn = hideFog;
			UpdateTextHeavyPhysics();
		}
		/// <summary>
		/// Replaces the settings with a fresh default object; nothing is saved until Exit.
		/// </summary>
		public void Reset()
		{
			creativeTest = new CreativeTest();
		}
		public void Show()
		{
			canvasGroup.alpha = 1;
			canvasGroup.blocksRaycasts = true;
		}
		/// <summary>
		/// The panel is hidden through its CanvasGroup and stays active; this is the only place the
		/// settings are written to PlayerPrefs.
		/// </summary>
		public void Exit()
		{
			canvasGroup.alpha = 0;
			canvasGroup.blocksRaycasts = false;
			SaveAll();
		}
		private void CheckCreativeTest()
		{
			// Loads only once; later calls keep the in-memory object even if PlayerPrefs changes.
			if (creativeTest == null) LoadAll();
		}
		public void OnDrawingPlaneChangeXScale(float value)
		{
			planeScaleX = value;
		}
		public void OnDrawingPlaneChangeYScale(float value)
		{
			planeScaleY = value;
		}
		public void OnDrawingPlaneChangeXPos(float value)
		{
			planePosX = value;
		}
		public void OnDrawingPlaneChangeYPos(float value)
		{
			planePosY = value;
		}
		public void ShowPlayerTrackPoint(bool show)
		{
			showPlayerTrackPoint = show;
		}
		public void ShowThumbTrackPoint(bool show)
		{
			showThumbTrackPoint = show;
		}
		public void HideFog(bool hide)
		{
			hideFog = hide;
		}
		public void ChangeBackgroundColors(bool change)
		{
			creativeTest.backgroundColors = change;
		}
		public void ChangeItemsColors(bool change)
		{
			creativeTest.itemsColors = change;
		}
		public void ChangePlayersColors(bool change)
		{
			creativeTest.playersColors = change;
		}
		public void alwaysAttackPlayer(bool activate)
		{
			creativeTest.attackPlayer = activate;
		}
		public void infiniteBullets(bool activate)
		{
			creativeTest.infiniteBullets = activate;
		}
		public void killOpponentOneTouch(bool activate)
		{
			creativeTest.killOpponentOneTouch = activate;
		}
		public void multiplePlayerCanGrabItem(bool activate)
		{
			creativeTest.multiplePlayerCanGrabItem = activate;
		}
		public void noCoins(bool activate)
		{
			creativeTest.noCoins = activate;
		}
		public void HideDamageText(bool hide)
		{
			creativeTest.hideDamageText = hide;
		}
		public void KeepTextures(bool keep)
		{
			creativeTest.keepTextures = keep;
		}
		public void RemoveBackgrounds(bool remove)
		{
			creativeTest.removeBackgrounds = remove;
		}
		public void ShowMultipleColorsForOpponents(bool show)
		{
			creativeTest.multipleColorsForOpponents = show;
		}
		public void UseAmbientOcclusion(bool show)
		{
			creativeTest.ambientOcclusion = show;
		}
		public void OverrideGradientColors(bool change)
		{
			creativeTest.overrideGradientColors = change;
		}
		public void OverrideBackgroundColors(bool change)
		{
			creativeTest.overrideBackgroundColors = change;
		}
		public void OverridePlayerColors(bool change)
		{
			creativeTest.overridePlayerColors = change;
		}
		private void UpdateColors()
		{
			// Applies the ground colour to every level entry in the colour manager, then the
			// background colour to the camera, then the player colour; an unparsable string leaves
			// that colour as it is.
			if (GetColorFromString(creativeTest.groundColor) is Color ground)
				foreach (var colors in ((FillShikaku.ColorManager) IColorManager.instance).colorLevelDictionary.Values) colors.boxBlock = ground;
			// The loading scene has no camera.
			if (GetColorFromString(creativeTest.bgColor) is Color bg && Camera.main != null) Camera.main.backgroundColor = bg;
			UpdatePlayerColors();
		}
		/// <summary>
		/// Applies six input fields through the same change methods, so the ground and player
		/// changes each push colours to the game again.
		/// </summary>
		private void GetAllColorsFromUI()
		{
			ChangeTopColor(topColorField.text); ChangeBottomColor(bottomColorField.text); ChangeFogColor(fogColorField.text);
			ChangeGroundColor(groundColorField.text); ChangePlayerColor(playerColorField.text); ChangeOpponentColor(opponentColorField.text);
		}
		public void OnClickedButtonHideUI()
		{
			// One button toggles between hiding and restoring.
			hideUI = !hideUI;
			if (hideUI) HideUIs(); else ShowUIs();
		}
		private void ShowUIs()
		{
			// The canvases of a scene left since are gone.
			hiddenCanvases.ForEach(canvas => { if (canvas) canvas.enabled = true; });
			// Clearing the list lets the next hide record the canvases that are enabled at that
			// time.
			hiddenCanvases.Clear();
		}
		private void HideUIs()
		{
			// Records only enabled canvases other than this panel's own, so the debug panel stays
			// usable and canvases already disabled are not restored later.
			foreach (var canvas in FindObjectsOfType<Canvas>())
				if (canvas.enabled && canvas.gameObject != gameObject) hiddenCanvases.Add(canvas);
			hiddenCanvases.ForEach(canvas => canvas.enabled = false);
		}
		public void UpdatePlayerSize(float value)
		{
			// The slider value is stored as given; any range comes from the slider's own limits.
			creativeTest.playerSize = value;
		}
		public void UpdateOpponentsSize(float value)
		{
			creativeTest.opponentsSize = value;
		}
		public void OnClickedCyveBexDebug()
		{
		}
		private void UpdatePlayerColors()
		{
			// Sets the selected-box colour on every level entry, so a level loaded later also uses
			// it.
			if (GetColorFromString(creativeTest.playerColor) is Color player)
				foreach (var colors in ((FillShikaku.ColorManager) IColorManager.instance).colorLevelDictionary.Values) colors.boxSelected = player;
		}
		public void OnCLickedButtonUnlockAllLevelSkin()
		{
		}
		private void LoadAll()
		{
			// Reads the key "CreativeTest"; when it is absent, "{}" yields an object with the
			// CreativeTest field defaults.
			creativeTest = JsonUtility.FromJson<CreativeTest>(PlayerPrefs.GetString(nameof(CreativeTest), "{}"));
		}
		private void SaveAll()
		{
			// Saves every serialisable field of the settings under the same key that LoadAll
			// reads.
			PlayerPrefs.SetString(nameof(CreativeTest), JsonUtility.ToJson(creativeTest));
		}
		private void DoNothing()
		{
		}
	}
}
