using System;
using TalroDor.Internal;
using Services;
using UnityEngine;
using TalraTia.Internal.Inspector;
using TalraTia.Tech;
using TalraTia.Tech.RVModules;

/// <summary>
/// Verifies if the free chest is available.
/// </summary>
public class FreeChestButton : MonoBehaviour
{
	[SerializeField, Required] private GlobalBool gameHasStarted;

	private const string LAST_OPEN_TIME = "FreeChest_Last_Open_Time";

	public float HoursToReset;

	public CanvasGroup canvasGroup;

	public GameObject buttonDock;

	private DateTime _lastOpenedTime;

	private void Awake()
	{
		// The cast drops any fraction before converting to milliseconds, e.g. 24 gives 86,400,000;
		// values of 597 or more overflow int.
		FreeChestSystem.CONFIG_DELAY_MAX = (int)HoursToReset * 3600000;

		// A fresh install counts as opened 12 hours ago, so the chest is available at once only if
		// HoursToReset is under 12.
		VPlayerPrefs.SetDefault(LAST_OPEN_TIME, DateTime.Now.AddHours(-12).ToFileTimeUtc());
	}

	private void OnEnable()
	{
		_lastOpenedTime = DateTime.FromFileTimeUtc(VPlayerPrefs.GetLong(LAST_OPEN_TIME));

			DateTime now = DateTime.UtcNow;

			double hours = (now - _lastOpenedTime).TotalHours;

			// Strictly greater: exactly HoursToReset hours is not enough.
			if (hours > HoursToReset)
			{
				// if we can open the free chest
				DisplayChest();
			}
			else
			{
				// we can't open the chest so hide it 
				canvasGroup.alpha = 0;
				// Hiding also blocks clicks and raycasts, not just the visuals.
				canvasGroup.interactable = false;
				canvasGroup.blocksRaycasts = false;
				buttonDock.SetActive(false);
			}
	}

	/// <summary>
	/// Opens the free chest in the RV hub; the wait for the next counts from now.
	/// </summary>
	public void DisplayChest()
	{
		VPlayerPrefs.SetLong(LAST_OPEN_TIME, DateTime.UtcNow.ToFileTimeUtc());
		HideButton();
		RVWrapper.Instance.Show("FreeChest");
	}

	public void ShowButton()
	{
		canvasGroup.alpha = 1;
		canvasGroup.interactable = true;
		canvasGroup.blocksRaycasts = true;
		buttonDock.SetActive(true);
	}

	public void HideButton()
	{
		canvasGroup.alpha = 0;
		canvasGroup.interactable = false;
		canvasGroup.blocksRaycasts = false;
		buttonDock.SetActive(false);
	}
}
