/*
 * Shows the gold or speed icon on the play button when the shared event handler reports that one
 * of those event types is triggered; any other type changes nothing here.
 */
namespace TalroDor.DalmevanTune
{
    using UnityEngine;

    public class PlayButtonTemporaryEventsHandler : TemporaryEventHandler
    {
        public GameObject GoldIcon;
        public GameObject SpeedIcon;

        protected override void OnEventTriggered(TemporaryEventType type, bool firstShow)
        {
            switch (type)
            {
                // Nothing in this class or its base turns these icons back off; the base only
                // hides the timer dock.
                case TemporaryEventType.GoldMilestone_3x:
                    GoldIcon.SetActive(true);
                    break;
                case TemporaryEventType.SpeedMilestone:
                    SpeedIcon.SetActive(true);
                    break;
            }
        }
    }
}
