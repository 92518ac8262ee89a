namespace TalraTia.Tech.Items {
    /// <summary>
    /// What is kept of an item between runs; each kind of item saves its own subclass.
    /// </summary>
    [System.Serializable]
    public class SavedItem {
    }

}
