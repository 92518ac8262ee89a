/*
 * Sets up one element of a progression grid from the grid settings and switches it between two
 * looks. Setup assigns sprites by fixed positions in the settings' star sprite array and by child
 * index under the unlocked and locked objects. It then subscribes to an editor event that
 * reapplies the default colours. Finally it calls SetActivated when the element's sibling index
 * equals the parent GridProgression's levelSelected, and SetDefault otherwise. Each state method
 * records the state and toggles the locked layer, the reflect opacity and the border colour.
 */
using TalroDor.Internal.Settings.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
	public class GridProgressionElement : AAMonoBehaviour
	{
		private MenuManagerSettings settings
		{
			get
			{
				return MenuManagerSettings.instance;
			}
		}

		private void Setup()
		{
			this.reflectGO.SetActive(MenuManagerSettings.instance.progressBarGridSettings.displayReflect);
			Sprite gridProgressionElementUnlockedReflectSprite = MenuManagerSettings.instance.progressBarGridSettings.gridProgressionElementUnlockedReflectSprite;
			Sprite gridProgressionElementLockedReflectSprite = MenuManagerSettings.instance.progressBarGridSettings.gridProgressionElementLockedReflectSprite;
			// gridProgressionElementStars needs at least four sprites: index 0 fills the unlocked
			// image, 1 its border, 2 the star and 3 the locked fill.
			this.imageBorderUNLOCKED.sprite = MenuManagerSettings.instance.progressBarGridSettings.gridProgressionElementStars[1];
			this.imageFillUNLOCKED.sprite = MenuManagerSettings.instance.progressBarGridSettings.gridProgressionElementStars[0];
			this.imageStar.sprite = MenuManagerSettings.instance.progressBarGridSettings.gridProgressionElementStars[2];
			// For the reflect sprites, unlockedGO needs at least three children and lockedGO at
			// least two, and each target child must hold an Image.
			this.unlockedGO.transform.GetChild(2).GetComponent<Image>().sprite = gridProgressionElementUnlockedReflectSprite;
			this.imageFillLOCKED.sprite = MenuManagerSettings.instance.progressBarGridSettings.gridProgressionElementStars[3];
			this.lockedGO.transform.GetChild(1).GetComponent<Image>().sprite = gridProgressionElementLockedReflectSprite;
			this.myCanvas.renderMode = MenuManagerSettings.instance.progressBarGridSettings.renderMode;
			GridProgression gridProgression = base.transform.GetComponentInParent<GridProgression>();
			// The handler ignores both string arguments and reapplies the default locked and
			// unlocked colours, whatever the current state. A new handler is registered each time
			// Setup runs.
			Editor_Evt.RegisterEvent("ExplicitelyChanged", delegate(string c1, string c2)
			{
				Color unlockedColor;
				Color lockedColor;
				ColorUtility.TryParseHtmlString(MenuManagerSettings.instance.progressBarGridSettings.colorUnlockedDefault, out unlockedColor);
				ColorUtility.TryParseHtmlString(MenuManagerSettings.instance.progressBarGridSettings.colorLockedDefault, out lockedColor);
				this.imageFillLOCKED.color = lockedColor;
				this.imageBorderUNLOCKED.color = unlockedColor;
			});
			// With no GridProgression above it, the element takes the default look with its star
			// shown. An element at sibling index 2 with levelSelected 2 is activated instead, and
			// its star is left as it is.
			if (gridProgression == null || base.transform.GetSiblingIndex() != gridProgression.levelSelected)
			{
				this.ActivateStar(false);
				this.SetDefault();
				return;
			}
			this.SetActivated();
		}

		/// <summary>
		/// reflectGO must carry a CanvasGroup. Its alpha is 1 here and 0 in SetDefault, so the
		/// reflect shows only on the activated element even when displayReflect keeps it active.
		/// </summary>
		public void SetActivated()
		{
			this.state = GridProgressionElement.STATE.ACTIVATED;
			this.unlockedGO.SetActive(true);
			this.reflectGO.GetComponent<CanvasGroup>().alpha = 1f;
			this.lockedGO.SetActive(false);
			Color color;
			ColorUtility.TryParseHtmlString(MenuManagerSettings.instance.progressBarGridSettings.colorUnlockedActivated, out color);
			this.imageBorderUNLOCKED.color = color;
		}

		/// <summary>
		/// The locked layer stays active on top of the unlocked one, and the border takes the
		/// default unlocked colour, parsed from an HTML colour string.
		/// </summary>
		public void SetDefault()
		{
			this.state = GridProgressionElement.STATE.DEFAULT;
			this.unlockedGO.SetActive(true);
			this.reflectGO.GetComponent<CanvasGroup>().alpha = 0f;
			this.lockedGO.SetActive(true);
			Color color;
			ColorUtility.TryParseHtmlString(MenuManagerSettings.instance.progressBarGridSettings.colorUnlockedDefault, out color);
			this.imageBorderUNLOCKED.color = color;
		}

		/// <summary>
		/// Passing true hides the star image and false shows it.
		/// </summary>
		public void ActivateStar(bool _activate)
		{
			if (_activate)
			{
				this.imageStar.gameObject.SetActive(false);
				return;
			}
			this.imageStar.gameObject.SetActive(true);
		}

		private void HideLocked()
		{
			this.lockedGO.SetActive(false);
		}

		private void HideUnlocked()
		{
			this.unlockedGO.SetActive(false);
		}

		/// <summary>
		/// Set only by SetActivated and SetDefault.
		/// </summary>
		public GridProgressionElement.STATE state;

		public Image imageLineBackground;

		public GameObject unlockedGO;

		public Image imageBorderUNLOCKED;

		public Image imageFillUNLOCKED;

		public Image imageStar;

		public GameObject lockedGO;

		public GameObject reflectGO;

		public Image imageFillLOCKED;

		public Canvas myCanvas;

		/// <summary>
		/// As a step of the grid (UIGridManager): its icon, plain and completed, its circle and
		/// outline, and the colours of the bar's ends when it is reached.
		/// </summary>
		public Sprite icon;

		public Sprite iconCompleted;

		public Image imageIcon;

		public Image imageOutline;

		public Image imageBackground;

		/// <summary>
		/// The step shows its text instead of an icon.
		/// </summary>
		public bool useTextOnly;

		public bool displayText;

		public TextMeshProUGUI tileText;

		public Color colorComplete = Color.white;

		public Color colorUncomplete = Color.white;

		public Color colorOutline = Color.white;

		/// <summary>
		/// The kind of step: a plain step, a boss step or a gift step.
		/// </summary>
		public System.Type type => GetType();

		public void SetIcon(Sprite sprite)
		{
			this.imageIcon.sprite = sprite;
		}

		public enum STATE
		{
			DEFAULT,
			ACTIVATED
		}
	}
}
