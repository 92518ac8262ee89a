using UnityEngine;
using UnityEngine.UI;
using TalroDor.FillShikaku;
using TalroDor.Internal.Settings;

public class ButtonHomeTopLeft : MonoBehaviour
{
	/// <summary>
	/// Static, so every caller shares one reference; it can hold only one button at a time.
	/// </summary>
	static public ButtonHomeTopLeft instance;

	[SerializeField] private GameObject container;

	public GameObject hand;

	public GameObject hideEverything;

	public GameObject buttonReplay;

    public CanvasGroup buttonHint;

    void Awake()
    {
        instance = this;
    }

	/// <summary>
	/// Back to the main menu.
	/// </summary>
	public void OnClickedHomeButton ()
	{
		hand.SetActive(false);
		hideEverything.SetActive(false);
		MainMenu.instance.Show();
	}

	/// <summary>
	/// The home button shows from the level the global variables name.
	/// </summary>
	public void OnGameManagerStarted ()
	{
		if (CurrentLevel.instance.currentLevel + 1 >= GlobalVariables.instance.levelShowHomeButton)
			Show();
		else
			Hide();
		ShowHandLogic();
	}

    /// <summary>
    /// On the first level with the home button, the hand points at it over everything else.
    /// </summary>
    void ShowHandLogic ()
    {
        bool firstLevelWithHome = CurrentLevel.instance.currentLevel + 1 == GlobalVariables.instance.levelShowHomeButton;
        hand.SetActive(firstLevelWithHome);
        hideEverything.SetActive(firstLevelWithHome);
    }

	/// <summary>
	/// Once the level is played the hand and its cover go.
	/// </summary>
	public void OnGameStarted(bool isStarted)
	{
		if (isStarted)
		{
			hand.SetActive(false);
			hideEverything.SetActive(false);
		}
	}

	/// <summary>
	/// The home button with the replay and hint buttons beside it.
	/// </summary>
	public void Show ()
	{
		container.SetActive(true);
		buttonReplay.SetActive(true);
		buttonHint.alpha = 1;
	}

	public void Hide ()
	{
		container.SetActive(false);
		buttonReplay.SetActive(false);
		buttonHint.alpha = 0;
	}
}
