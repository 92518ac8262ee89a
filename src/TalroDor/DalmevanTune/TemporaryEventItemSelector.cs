/*
 * Shows one icon dock for a temporary event type and fades it out. Setup activates the matching
 * dock at full alpha, and Update lowers the alpha of all three docks every frame. The view uses
 * one instance for the FX burst and another on the banner.
 */
namespace TalroDor.DalmevanTune
{
    using TalraTia.Tool.Shop;
    using UnityEngine;
    using UnityEngine.UI;

    public class TemporaryEventItemSelector : MonoBehaviour
    {
        public GameObject GoldDock;
        public GameObject SpeedDock;
        public GameObject SkinDock;

        public Image SkinIcon;

        /// <summary>
        /// All docks are hidden first so at most one is active. A type not listed leaves all three
        /// hidden. The dock shown starts at full alpha, and Update fades it out.
        /// </summary>
        public void Setup(TemporaryEventType type)
        {
            GoldDock.SetActive(false);
            SpeedDock.SetActive(false);
            SkinDock.SetActive(false);
            
            switch (type)
            {
                case TemporaryEventType.GoldMilestone_3x:
                    GoldDock.SetActive(true);
                    GoldDock.GetComponent<CanvasGroup>().alpha = 1;
                    break;
                case TemporaryEventType.SpeedMilestone:
                    SpeedDock.SetActive(true);
                    SpeedDock.GetComponent<CanvasGroup>().alpha = 1;
                    break;
                case TemporaryEventType.RandomSkins:
                    SkinDock.SetActive(true);
                    SkinDock.GetComponent<CanvasGroup>().alpha = 1;
                    // The skin dock also gets the icon of a random unlockable skin; with no item,
                    // the previous sprite stays.
                    Shop.GetRandomUnlockableItem(ItemCategory.Skin, out var skinItem);
                    if(skinItem != null)
                        SkinIcon.sprite = skinItem.icon;
                    break;
            }
        }

        void Update()
        {
            // Alpha drops by 1.5 per second and stops at 0, so a dock set to 1 fades out in about
            // two thirds of a second. Docks stay active after they fade.
            GoldDock.GetComponent<CanvasGroup>().alpha = Mathf.Max(0, GoldDock.GetComponent<CanvasGroup>().alpha - Time.deltaTime * 1.5f);
            SpeedDock.GetComponent<CanvasGroup>().alpha = Mathf.Max(0, SpeedDock.GetComponent<CanvasGroup>().alpha - Time.deltaTime * 1.5f);
            SkinDock.GetComponent<CanvasGroup>().alpha = Mathf.Max(0, SkinDock.GetComponent<CanvasGroup>().alpha - Time.deltaTime * 1.5f);
        }
    }
}
