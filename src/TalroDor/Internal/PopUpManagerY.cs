namespace TalroDor.Internal
{
    /// <summary>
    /// Pop-ups waiting to be shown (rating requests, the notification request); while one waits,
    /// the claim wheel shows no interstitial.
    /// </summary>
    public static class PopUpManagerY
    {
        public static bool POP_RATE_11;
        public static bool POP_RATE_1234;
        public static bool POP_NOTIF;
    }
}
