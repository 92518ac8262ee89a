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

        /// <summary>
        /// After a win: a step more toward the next skin, shown by its picture and the bar filling
        /// up to the share made, in percent; once the bar is full at 100%, the skin is announced
        /// (OnSkinProgressionReadyEvent). With every skin owned, the view hides.
        /// </summary>
        public void Refresh()
        {
            var skin = SkinProgressionManager.GetNextSkin();
            Root.SetActive(skin != null);
            if (skin == null)
                return;
            SkinProgressionManager.DoProgress();
            foreach (var image in SkinImages)
                image.sprite = skin.icon;
            var progress = SkinProgressionManager.ProgressPercent;
            Text.text = Mathf.RoundToInt(progress * 100) + "%";
            ProgressImage.fillAmount = _tweenProgress = progress - 1f / SkinProgressionManager.StepsNeeded;
            DOTween.To(() => _tweenProgress, x => ProgressImage.fillAmount = _tweenProgress = x, progress, 0.5f)
                .OnComplete(() => { if (progress >= 1) OnSkinProgressionReadyEvent.Raise(skin); });
        }
    }
}
