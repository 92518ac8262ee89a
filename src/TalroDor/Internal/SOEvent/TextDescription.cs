namespace TalroDor.Internal.SOEvent
{
    /// <summary>
    /// The description an event asset shows in the inspector.
    /// </summary>
    [System.Serializable]
    public class TextDescription
    {
    }
}
