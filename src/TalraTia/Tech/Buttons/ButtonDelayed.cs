/*
 * Clicks the button when its delay completes, listening to the delay's completion event only while
 * this component is enabled.
 */
using TalraTia.Tech.Times;

namespace TalraTia.Tech.Buttons
{
    public class ButtonDelayed : ButtonStandard
    {
        public Delay delay;

        protected virtual void OnEnable()
        {
            // Removing first keeps a repeated enable from subscribing the handler twice.
            delay.OnDelayCompleted -= TriggerButtonClick;
            delay.OnDelayCompleted += TriggerButtonClick;
        }

        protected virtual void OnDisable()
        {
            delay.OnDelayCompleted -= TriggerButtonClick;
        }
    }
}
