using System;
using TalroDor.Internal;
using Services;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Internal.Inspector;
using TalraTia.Tech;
using TalraTia.Tech.RVModules;


/// <summary>
/// Shows the wheel of fortune button once the delay since its last opening has passed.
/// </summary>
public class ButtonWOF : MonoBehaviour
{
	[SerializeField, Required] private GlobalBool gameHasStarted;
	
	private const string SaveTimeWOF = "WOF_LAST_OPEN_TIME";

	[SerializeField] private CanvasGroup m_CanvasGroup;
	[SerializeField] private Button m_Button;
	[SerializeField] private int m_IGButtonIndex = 0;
	[SerializeField] private float m_HoursDelay = 8;

	private DateTime _lastOpenedTime;

	private void Awake()
	{
		// A fresh install counts as opened 12 hours ago, so with the default 8-hour delay the
		// button shows on first run.
		VPlayerPrefs.SetDefault(SaveTimeWOF, DateTime.Now.AddHours(-12).ToFileTimeUtc());
	}

	private void OnEnable()
	{
		// The timer is checked only while the button is interactable.
		if(m_CanvasGroup.interactable == false)
			return;

		// While the wheel is open, only alpha is set to 0; interactable is left unchanged.
		if(Wof.gameObject.activeSelf == true)
		{
			m_CanvasGroup.alpha = 0;
		}
		else
		{
			_lastOpenedTime = DateTime.FromFileTimeUtc(VPlayerPrefs.GetLong(SaveTimeWOF));

			// Inclusive comparison: exactly m_HoursDelay hours is enough.
			if (DateTime.UtcNow.Subtract(_lastOpenedTime).TotalHours >= m_HoursDelay)
			{
				ShowButton();
			}
			else
			{
				HideButton();
			}	
		}
		
	}
	
	public void ShowButton()
	{
		m_CanvasGroup.alpha = 1;
		m_CanvasGroup.interactable = true;
	}

	public void HideButton()
	{
		m_CanvasGroup.alpha = 0;
		m_CanvasGroup.interactable = false;
	}

	/// <summary>
	/// Opens the wheel, which the button's in-game type picks in the RV hub; the delay counts from
	/// now.
	/// </summary>
	public void OnClick()
	{
		if (Wof.gameObject.activeSelf)
			return;
		VPlayerPrefs.SetLong(SaveTimeWOF, DateTime.UtcNow.ToFileTimeUtc());
		HideButton();
		RVWrapper.Instance.ShowFromIGButton(m_IGButtonIndex);
	}

	/// <summary>
	/// The wheel: the RV hub's module this button opens.
	/// </summary>
	private RVModule Wof => RVWrapper.Instance.rvModules[m_IGButtonIndex];
}
