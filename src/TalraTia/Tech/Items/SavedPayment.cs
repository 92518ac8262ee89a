namespace TalraTia.Tech.Items {
    /// <summary>
    /// What is kept of a payment between runs; each kind of payment saves its own subclass.
    /// </summary>
    [System.Serializable]
    public class SavedPayment {
    }

}
