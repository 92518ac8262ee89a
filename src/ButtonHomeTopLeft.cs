using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal.CanvasMenu;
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

    }

	public void OnClickedHomeButton ()
	{
	}

	public void OnGameManagerStarted ()
	{
	}

    void ShowHandLogic ()
    {
    }

	public void OnGameStarted(bool isStarted)
	{
	}

	public void Show ()
	{
	}

	public void Hide ()
	{
	}
}
