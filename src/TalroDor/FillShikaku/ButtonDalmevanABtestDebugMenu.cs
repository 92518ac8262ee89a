using TalroDor.Internal;
using TMPro;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// Derives from AAMonoBehaviour; its enable, disable and click hooks do nothing here.
    /// </summary>
    public class ButtonDalmevanABtestDebugMenu : AAMonoBehaviour
    {
        public TextMeshProUGUI text;

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        public void OnClicked()
        {
        }
    }
}
