/*
 * A concrete ButtonHandler that adds nothing to the base handler's events.
 */
namespace TalraTia.Tech.Buttons {
    public class ButtonStandard : TalraTia.Tech.Buttons.ButtonHandler {
        public ButtonStandard() {
        }
    }

}
