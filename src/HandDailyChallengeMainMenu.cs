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
	private void OnEnable ()
	{
	}

	public void OnClickedDailyChallengeButtonTab()
	{
	}
}
