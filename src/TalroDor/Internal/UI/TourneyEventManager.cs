namespace TalroDor.Internal.UI
{
    /// <summary>
    /// The tourney event, whose countdown replaces the lose banner at game over. This game runs no
    /// tourney, so no countdown shows until one is set.
    /// </summary>
    public class TourneyEventManager
    {
        public static readonly TourneyEventManager instance = new TourneyEventManager();

        public bool displayTourneyCountDown;
    }
}
