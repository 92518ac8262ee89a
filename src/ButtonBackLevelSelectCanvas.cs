using UnityEngine;
using UnityEngine.UI;

using TalroDor.Internal;
using TalroDor.FillShikaku;

public class ButtonBackLevelSelectCanvas : MonoBehaviour
{
    public void OnClicked()
    {
        // Called from a button's click to switch to the menu's level selection page.
        MainMenu.instance.Show();
        var tabs = FindObjectOfType<MultiTabCanvas>();
        tabs.SelectIndex(tabs.IndexOf(FindObjectOfType<LevelSelect>().GetComponent<Page>()));
    }
}
