using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skin debug button; its two public methods serve as click handlers.
/// </summary>
public class SkinCheatButton : MonoBehaviour
{
   
    public void OnUnlockAllSkinsClicked()
    {
      
    }
    public void OnLockAllSkinsClicked()
    {

    }
}
