namespace TalroDor.Internal.UI
{
    /// <summary>
    /// A gift step of the grid: reaching it completes the whole grid and bounces the reward bag.
    /// </summary>
    public class GridProgressionElementGift : GridProgressionElement
    {
    }
}
