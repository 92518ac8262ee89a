using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal.Settings;
using TalroDor.Internal.CanvasMenu;
using TMPro;
using DG.Tweening;
using TalroDor.FillShikaku;

public class ButtonStartHomeTab : MonoBehaviour
{
    public TextMeshProUGUI textLevel;

	public void Start ()
	{
	}

    public void Refresh()
    {}

	public void OnClicked ()
	{
	}
}
