namespace TalroDor.Internal.UI
{
    /// <summary>
    /// A boss step of the grid: it keeps its own icon.
    /// </summary>
    public class GridProgressionElementBoss : GridProgressionElement
    {
    }
}
