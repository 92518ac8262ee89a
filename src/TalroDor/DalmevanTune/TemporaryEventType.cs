namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// The kinds of temporary event the game runs.
    /// </summary>
    public enum TemporaryEventType
    {
        GoldMilestone_3x,
        SpeedMilestone,
        RandomSkins
    }
}
