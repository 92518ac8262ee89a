using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.DalmevanTune
{
    public class SkinProgressionView : MonoBehaviour
    {
        public GameObject Root;
        public Image ProgressImage;
        public Image[] SkinImages;
        public TMPro.TextMeshProUGUI Text;
        public TalroDor.Internal.SOEvent.AAGameEventSkin OnSkinProgressionReadyEvent;
        public CanvasGroup ParentGroup;
        public GameObject FX;
        public GameObject ButtonsDock;
        public RectTransform SkinDock;

        /// <summary>
        /// Not serialized, so it starts at 0 for each new instance and persists between Refresh
        /// calls.
        /// </summary>
        private float _tweenProgress;

        public void Refresh()
        {
        }
    }
}
