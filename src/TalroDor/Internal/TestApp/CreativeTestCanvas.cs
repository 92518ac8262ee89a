using TalroDor.Internal.Settings;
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
		/// The field is static, so every instance of the panel shares this one reference.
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
		/// <summary>
		/// These are private and not serialized, so they start at zero on each new instance and are
		/// never saved with the scene.
		/// </summary>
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
		private CreativeTest creativeTest;
		public CanvasGroup canvasGroup;
		[SerializeField] private CurrentLevel _currentLevel;
		/// <summary>
		/// This field is separate from _currentLevel above. The two names differ only by the
		/// underscore.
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
		/// A nullable return keeps "no colour" apart from default(Color), which is transparent
		/// black and a real colour.
		/// </summary>
		private Color? GetColorFromString(string color)
		{
			return null;
		}
		private string GetStringFromColor(Color color)
		{
			return null;
		}
		/// <summary>
		/// The colour handlers take one string to match the InputField text events.
		/// </summary>
		public void ChangePlayerColor(string color)
		{
		}
		public void ChangeOpponentColor(string color)
		{
		}
		public void ChangeBGColor(string color)
		{
		}
		public void ChangeGroundColor(string color)
		{
		}
		public void ChangeWallColor(string color)
		{
		}
		public void ChangeItemColor(string color)
		{
		}
		public void ChangeFogColor(string color)
		{
		}
		public void ChangeWaterColor(string color)
		{
		}
		public void ChangeTopColor(string color)
		{
		}
		public void ChangeBottomColor(string color)
		{
		}
		public void ChangeSkinDecorEveryTwoLevel(bool _toggleIsOn)
		{
		}
		public void GreenScreen()
		{
		}
		public void OnClickedPreviousLevel()
		{
		}
		public void OnClickedNextLevel()
		{
		}
		public void OnUnlockAllSkinsClicked()
		{
		}
		public void OnLockAllSkinsClicked()
		{
		}
		public void OnClickedApplyLevel()
		{
		}
		public void OnClickedEnableHeavyPhysics()
		{
		}
		private void UpdateTextHeavyPhysics()
		{
		}
		public void OnClickedAdd1Hour()
		{
		}
		public void OnClickedButtonNoAds()
		{
		}
		public void ActiavteAllABTests()
		{
		}
		private void Awake()
		{
		}
		/// <summary>
		/// The signature matches SceneManager.activeSceneChanged: the scene being left, then the
		/// scene becoming active.
		/// </summary>
		private void SceneManagerOnactiveSceneChanged(Scene arg0, Scene arg1)
		{
		}
		/// <summary>
		/// The signature matches SceneManager.sceneLoaded, whose mode tells a single load from an
		/// additive one.
		/// </summary>
		private void SceneManagerOnsceneLoaded(Scene arg0, LoadSceneMode arg1)
		{
		}
		public void OnGameManagerStarted()
		{
		}
		/// <summary>
		/// Unity calls this each time the component is enabled, after Awake on the first enable.
		/// </summary>
		public void OnEnable()
		{
		}
		public void Init()
		{
		}
		/// <summary>
		/// Unity calls a MonoBehaviour method named Reset in the editor when the component is added
		/// or reset, so renaming it changes that behaviour.
		/// </summary>
		public void Reset()
		{
		}
		public void Show()
		{
		}
		public void Exit()
		{
		}
		private void CheckCreativeTest()
		{
		}
		public void OnDrawingPlaneChangeXScale(float value)
		{
		}
		public void OnDrawingPlaneChangeYScale(float value)
		{
		}
		public void OnDrawingPlaneChangeXPos(float value)
		{
		}
		public void OnDrawingPlaneChangeYPos(float value)
		{
		}
		/// <summary>
		/// The toggle handlers take one bool to match Toggle.onValueChanged.
		/// </summary>
		public void ShowPlayerTrackPoint(bool show)
		{
		}
		public void ShowThumbTrackPoint(bool show)
		{
		}
		public void HideFog(bool hide)
		{
		}
		public void ChangeBackgroundColors(bool change)
		{
		}
		public void ChangeItemsColors(bool change)
		{
		}
		public void ChangePlayersColors(bool change)
		{
		}
		public void alwaysAttackPlayer(bool activate)
		{
		}
		public void infiniteBullets(bool activate)
		{
		}
		public void killOpponentOneTouch(bool activate)
		{
		}
		public void multiplePlayerCanGrabItem(bool activate)
		{
		}
		public void noCoins(bool activate)
		{
		}
		public void HideDamageText(bool hide)
		{
		}
		public void KeepTextures(bool keep)
		{
		}
		public void RemoveBackgrounds(bool remove)
		{
		}
		public void ShowMultipleColorsForOpponents(bool show)
		{
		}
		public void UseAmbientOcclusion(bool show)
		{
		}
		public void OverrideGradientColors(bool change)
		{
		}
		public void OverrideBackgroundColors(bool change)
		{
		}
		public void OverridePlayerColors(bool change)
		{
		}
		private void UpdateColors()
		{
		}
		private void GetAllColorsFromUI()
		{
		}
		public void OnClickedButtonHideUI()
		{
		}
		private void ShowUIs()
		{
		}
		private void HideUIs()
		{
		}
		/// <summary>
		/// The float parameter matches Slider.onValueChanged, so the method can be bound to a
		/// slider in the inspector.
		/// </summary>
		public void UpdatePlayerSize(float value)
		{
		}
		public void UpdateOpponentsSize(float value)
		{
		}
		public void OnClickedCyveBexDebug()
		{
		}
		private void UpdatePlayerColors()
		{
		}
		public void OnCLickedButtonUnlockAllLevelSkin()
		{
		}
		private void LoadAll()
		{
		}
		private void SaveAll()
		{
		}
		private void DoNothing()
		{
		}
	}
}
