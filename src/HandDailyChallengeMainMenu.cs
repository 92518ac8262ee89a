using UnityEngine;
using System.Collections.Generic;

public class HandDailyChallengeMainMenu : MonoBehaviour
{
	public GameObject handContainer;
	public GameObject imageHideEverything;
	public List<CanvasGroup> canvasGroupOtherTabs;

	/// <summary>
	/// OnEnable runs every time this object is enabled, not once like Start.
	/// </summary>
	const string CLICKED_KEY = "HandDailyChallengeMainMenu.clicked";

	/// <summary>
	/// From the level the daily challenges start at, the hand points at the daily tab, the other
	/// tabs dimmed, until the tab is clicked once.
	/// </summary>
	private void OnEnable ()
	{
		bool show = PlayerPrefs.GetInt(CLICKED_KEY, 0) == 0
			&& TalroDor.Internal.Settings.CurrentLevel.instance.currentLevel + 1 >= GlobalVariables.instance.levelStartDailyChallenge;
		ShowHand(show);
	}

	public void OnClickedDailyChallengeButtonTab()
	{
		PlayerPrefs.SetInt(CLICKED_KEY, 1);
		ShowHand(false);
	}

	void ShowHand(bool show)
	{
		handContainer.SetActive(show);
		imageHideEverything.SetActive(show);
		foreach (var canvasGroup in canvasGroupOtherTabs)
		{
			canvasGroup.alpha = show ? 0.5f : 1f;
			canvasGroup.interactable = !show;
		}
	}
}
