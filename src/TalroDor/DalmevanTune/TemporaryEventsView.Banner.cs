namespace TalroDor.DalmevanTune
{
    public partial class TemporaryEventsView
    {
        /// <summary>
        /// The banner names the event and shows its icon.
        /// </summary>
        private void ShowBanner(TemporaryEventType type)
        {
            EventText.text = I2.Loc.LocalizationManager.GetTranslation("TemporaryEvents/" + type);
            BannerItemSelector.Setup(type);
        }
    }
}
