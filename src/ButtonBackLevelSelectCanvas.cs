using UnityEngine;
using UnityEngine.UI;

using TalroDor.Internal;
using TalroDor.FullPlayScreen;

public class ButtonBackLevelSelectCanvas : MonoBehaviour
{
    public void OnClicked()
    {
        // Called from a button's click to switch to the level selection canvas.
        CanvasManager.Instance.SeekCanvas(CanvasList.LEVELSELECT_CANVAS, true);
    }
}
