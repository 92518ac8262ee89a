/*
 * Serializable skin state: collected and used flags, with used false when omitted.
 */
namespace TalraTia.Tech.Items {
    [System.Serializable]
    public class SavedSkin : TalraTia.Tech.Items.SavedItem {
        public bool isCollected;
        public bool isUsed;
        public SavedSkin(bool _isCollected, bool _isUsed = false) {
            isCollected = _isCollected;
            isUsed = _isUsed;
        }
    }

}
