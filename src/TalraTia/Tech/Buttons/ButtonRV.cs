namespace TalraTia.Tech.Buttons
{
    /// <summary>
    /// A button that offers a rewarded video; what its click calls shows the video.
    /// </summary>
    public class ButtonRV : ButtonHandler
    {
    }
}
