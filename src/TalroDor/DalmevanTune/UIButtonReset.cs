using TalroDor.Internal.UI;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// A button of the success panel with a reward container of its own.
    /// </summary>
    public class UIButtonReset : MonoBehaviour
    {
        public UICollectRewardContainer uiCollectRewardContainer;

        /// <summary>
        /// The button shows on the success panel it is set up for.
        /// </summary>
        public void Setup(UIPanelSuccess panelSuccess)
        {
            gameObject.SetActive(true);
        }
    }
}
