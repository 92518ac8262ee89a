/*
 * Checks the hidden debug tools. A sequence of taps on two invisible buttons opens them. The tests
 * then use the tools' buttons and fields to lock and unlock skins, set colours, switch the A/B
 * cohort, add time and show the failure view. Several tests restart on the same data folder to
 * check that these changes are stored.
 */
using TalroDor;
using TalroDor.Internal;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class DebugToolsTests : Game
    {
        /// <summary>
        /// The tools count as open exactly when their exit button appears in the screen dump.
        /// </summary>
        static bool ToolsOpen => Engine.Screen().Contains("[CreativeExitButton]");

        static void Taps(string sides)
        {
            // Any letter other than R clicks the left button.
            foreach (var side in sides)
                Click(side == 'R' ? "HiddenButtonRight" : "HiddenButtonLeft");
        }

        static void OpenTools()
        {
            // Three right taps, then three left taps.
            Taps("RRRLLL");
            Assert.True(ToolsOpen);
        }

        static void Type(string field, string text)
        {
            Assert.True(Engine.Type(field, text));
            Engine.Run(0.1f);
        }

        [Fact]
        public void Three_right_taps_then_three_left_taps_open_the_debug_tools_and_exit_closes_them()
        {
            Assert.False(ToolsOpen);
            OpenTools();
            Click("CreativeUnlockAllSkinsButton");
            Assert.All(TalraTia.Tool.Shop.Shop.Instance.items, skin => Assert.True(skin.IsUnlocked));
            Click("CreativeLockAllSkinsButton");
            Assert.All(TalraTia.Tool.Shop.Shop.Instance.items, skin => Assert.False(skin.IsUnlocked));
            Click("CreativeExitButton");
            Assert.False(ToolsOpen);
        }

        [Fact]
        public void A_tap_out_of_order_starts_the_count_again()
        {
            // The leading L does not start a count. The trailing LL then leaves the sequence
            // unfinished, and the R that follows begins a new count that only reaches two rights.
            Taps("LRRRLL");
            Taps("RRLLL");
            Assert.False(ToolsOpen);
            // The right tap after two left ones is the first of a new count.
            Taps("RRRLLR");
            // With the trailing R of the line above, RR makes three rights, so LLL completes the
            // sequence.
            Taps("RRLLL");
            Assert.True(ToolsOpen);
        }

        [Fact]
        public void A_colour_typed_in_the_creative_canvas_is_what_the_game_draws_with_and_it_is_kept_once_closed()
        {
            OpenTools();
            // Before anything is typed, the ground colour text shows its default value.
            Assert.Equal("#808080", GameObject.Find("GroundColorText").GetComponent<UnityEngine.UI.Text>().text);
            Type("GroundColorField", "#FF0000");
            Type("PlayerColorField", "blue");
            // Text that is not a colour leaves the player colour unchanged, so blue is still
            // expected below.
            Type("PlayerColorField", "not a colour");
            Assert.Equal("#FF0000", GameObject.Find("GroundColorText").GetComponent<UnityEngine.UI.Text>().text);
            // The ground field sets the boxblock colour and the player field sets box_selected.
            Assert.Equal(Color.red, GameManager.Instance.Color("boxblock"));
            Assert.Equal(Color.blue, GameManager.Instance.Color("box_selected"));
            // Another game's switch is kept and shown, no more.
            Click("ToggleNoCoins");
            Click("CreativeExitButton");

            Restart();
            // After the restart, the cell at (1, 2) is drawn with the stored red.
            Assert.Equal(Color.red, CellAt(1, 2).cellRenderer.color);
            Assert.Equal(Color.blue, GameManager.Instance.Color("box_selected"));
            OpenTools();
            Assert.Contains("toggle ToggleNoCoins on", Engine.Screen());
        }

        [Fact]
        public void The_AB_debug_button_switches_the_cohort_and_it_is_kept_after_a_restart()
        {
            OpenTools();
            Assert.Equal("A/B cohort: default", Text("ABTestCohort"));
            Click("ABTestDebugButton");
            // One click moves the cohort from default to inverse_tuto_order; a click after the
            // restart returns it to default.
            Assert.Equal("A/B cohort: inverse_tuto_order", Text("ABTestCohort"));
            Restart();
            Assert.Equal("inverse_tuto_order", ABTestHandlerInterface.GetPlayerTestGroup());
            OpenTools();
            Assert.Equal("A/B cohort: inverse_tuto_order", Text("ABTestCohort"));
            Click("ABTestDebugButton");
            Assert.Equal("default", ABTestHandlerInterface.GetPlayerTestGroup());
        }

        [Fact]
        public void An_hour_added_is_counted_as_time_away_when_the_game_opens_again()
        {
            OpenTools();
            Click("Add1HourButton");
            Restart();
            // One added hour is paid as 180 offline coins on the next boot.
            Assert.Equal("180", Text("OfflineCoins"));
        }

        [Fact]
        public void Each_click_on_the_failure_demo_opens_the_failure_view_with_its_message_until_it_is_closed()
        {
            OpenTools();
            Click("FailureDemoButton");
            Assert.Equal("The video was not watched to the end: no reward.", Text("FailureMessage"));
            Click("FailureCloseButton");
            Assert.DoesNotContain("FailureMessage", Engine.Screen());
            // A second click opens the view again after it was closed.
            Click("FailureDemoButton");
            Assert.Contains("FailureMessage", Engine.Screen());
        }
    }
}
