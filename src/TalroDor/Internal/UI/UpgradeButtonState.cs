namespace TalroDor.Internal.UI
{
    /// <summary>
    /// An upgrade button can be used, or is shown greyed as coming soon.
    /// </summary>
    public enum UpgradeButtonState
    {
        AVAILABLE,
        AVAILABLE_SOON
    }
}
