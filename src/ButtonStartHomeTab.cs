/*
 * Labels the home tab's start button with the current level and, on click, hides the main menu and
 * starts the level.
 */
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal.Settings;
using TMPro;
using DG.Tweening;
using TalroDor;
using TalroDor.FillShikaku;

public class ButtonStartHomeTab : MonoBehaviour
{
    public TextMeshProUGUI textLevel;

	public void Start ()
	{
		// The label is set only here; a later level change needs another Refresh call.
		Refresh();
	}

    /// <summary>
    /// Shows the level the button plays.
    /// </summary>
    public void Refresh()
    {
        textLevel.text = "Level " + CurrentLevel.instance.GetCurrentLevelString();
    }

	public void OnClicked ()
	{
		MainMenu.instance.Hide();
		GameManager.Instance.OnLevelStart();
	}
}
