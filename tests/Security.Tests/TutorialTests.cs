/*
 * Tests the first-level tutorial: the fading pictures, the steps with a pointing hand that advance
 * only when their zone is made, the stored completion flag, and the tips on the following level
 * and after a loss. Each test acts through clicks, drags, taps and game time, then reads the
 * screen dump or global flags.
 */
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class TutorialTests : Game
    {
        /// <summary>Seconds for the three pictures to fade in, one a second.</summary>
        const float PicturesSeconds = 3f;

        /// <summary>
        /// Prefix match, so a name such as "TutoStep" matches any numbered step text.
        /// </summary>
        static bool Shows(string name) => Engine.Screen().Contains($"text {name}");

        static void Tap(float x, float y) => Host.Program.Execute($"tap {x} {y}");

        /// <summary>The player presses Start on level 1, looks at the pictures and taps them away off the board.</summary>
        static void StartPastThePictures()
        {
            Click("StartButton");
            Engine.Run(PicturesSeconds);
            Tap(5, 5);
        }

        static Vector3 Hand() => GameObject.Find("HandTuto").transform.position;

        /// <summary>
        /// The hand is checked in screen space, so board cell (x, y) goes through the main camera.
        /// </summary>
        static Vector3 ScreenPoint(int x, int y) => Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));

        [Fact]
        public void A_tutorial_step_changes_once_the_player_makes_the_zone_it_shows()
        {
            Click("PlayButton");
            StartPastThePictures();
            Assert.True(Shows("TutoStep1"));
            Assert.Equal(ScreenPoint(3, 3), Hand());

            // This zone is a valid move but not the one step 1 points at, so the step stays.
            Drag(1, 0, 1, 1);
            Assert.True(Shows("TutoStep1"));

            // The single cell at (3, 3) is step 1's zone; step 2 then moves the hand to (0, 3).
            Drag(3, 3, 3, 3);
            Assert.False(Shows("TutoStep1"));
            Assert.True(Shows("TutoStep2"));
            Assert.Equal(ScreenPoint(0, 3), Hand());
        }

        [Fact]
        public void A_step_stays_until_its_own_zone_is_made_not_a_zone_made_again_or_another()
        {
            Click("PlayButton");
            StartPastThePictures();
            // Remaking step 1's zone and making a different zone must both leave step 2 in place.
            Drag(3, 3, 3, 3);
            Drag(3, 3, 3, 3);
            Drag(0, 0, 0, 0);
            Assert.True(Shows("TutoStep2"));

            Drag(0, 3, 1, 3);
            Assert.True(Shows("TutoStep3"));
        }

        [Fact]
        public void The_pictures_fade_in_with_game_time_paused_and_wait_for_a_tap()
        {
            Click("PlayButton");
            Click("StartButton");
            // While the pictures show, the game counts as not started, and only the first picture
            // has appeared.
            Assert.False(Asset<GlobalBool>("gameIsStarted").value);
            Assert.True(Shows("TutoPicture1Text"));
            Assert.False(Shows("TutoPicture2Text"));

            // A tap before all three pictures have faded in does not dismiss them.
            Tap(5, 5);
            Engine.Run(PicturesSeconds);
            Assert.True(Shows("TutoPicture3Text"));
            Assert.False(Asset<GlobalBool>("gameIsStarted").value);

            // Once all pictures are in, a tap removes them and starts the game.
            Tap(5, 5);
            Assert.False(Shows("TutoPicture"));
            Assert.True(Asset<GlobalBool>("gameIsStarted").value);
        }

        [Fact]
        public void After_the_first_tutorial_the_next_level_shows_its_texts_once_and_touches_in_play_step_through_them()
        {
            // Marks the first tutorial as done, so Play opens a level that shows its own texts.
            GlobalBool.SetBoolValueForKey(GlobalBool.TUTO, true);
            Click("PlayButton");
            Assert.False(Shows("TutoText"));
            // The texts appear only after a delay; 2.4 seconds is enough for the first one.
            Engine.Run(2.4f);
            Assert.Contains("text TutoText: \"Every cell belongs to one rectangle\"", Engine.Screen());

            // A tap before Start leaves the first text; taps step through the texts only during
            // play.
            Tap(0, 0);
            Assert.Contains("Every cell belongs", Text("TutoText"));
            Click("StartButton");
            Tap(0, 0);
            Assert.Contains("turns red", Text("TutoText"));
            Tap(0, 0);
            // Gives the last text time to hide.
            Engine.Run(0.4f);
            Assert.False(Shows("TutoText"));

            // On replay the texts are not shown again.
            Click("ReplayButton");
            Engine.Run(2.4f);
            Assert.False(Shows("TutoText"));
        }

        [Fact]
        public void A_lost_first_level_shows_the_game_over_tip_until_a_touch()
        {
            Click("PlayButton");
            StartPastThePictures();
            // Raising false ends the level as a loss without playing it out.
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Click("ContinueSkipButton");
            Assert.False(Shows("TutoGameOverText"));

            Engine.Run(2.4f);
            Assert.Contains("text TutoGameOverText: \"Tap Retry to play the level again\"", Engine.Screen());
            Tap(5, 5);
            Engine.Run(0.4f);
            Assert.False(Shows("TutoGameOverText"));
        }

        [Fact]
        public void The_last_step_made_before_it_came_is_passed_hides_the_hand_and_keeps_the_tutorial_done_so_level_1_plays_again_without_it()
        {
            Click("PlayButton");
            StartPastThePictures();
            // This zone belongs to a later step and is made before that step comes; the tutorial
            // still finishes when step 2 is passed.
            Drag(1, 0, 1, 2);
            Drag(3, 3, 3, 3);
            // After step 1 the hand is still shown and completion is not yet stored.
            Assert.True(GameObject.Find("HandTuto").activeSelf);
            Assert.False(GlobalBool.GetBoolValueForKey(GlobalBool.TUTO));

            Drag(0, 3, 1, 3);
            Assert.False(Shows("TutoStep"));
            // Find returns null for inactive or destroyed objects, so the hand is hidden or gone.
            Assert.Null(GameObject.Find("HandTuto"));
            Assert.True(GlobalBool.GetBoolValueForKey(GlobalBool.TUTO));

            // With completion stored, replaying level 1 skips both the steps and the pictures, and
            // Start begins play at once.
            Click("ReplayButton");
            Assert.False(Shows("TutoStep"));
            Click("StartButton");
            Assert.False(Shows("TutoPicture"));
            Assert.True(Asset<GlobalBool>("gameIsStarted").value);
        }

        [Fact]
        public void The_main_menu_scene_leaves_the_tutorials_to_the_level_played()
        {
            GlobalBool.SetBoolValueForKey(GlobalBool.TUTO, true);
            // With the first tutorial done, the main menu alone sets no level tutorial flag and
            // creates no tutorial object; only pressing Play sets the flag.
            Restart();
            Engine.Run(2.4f);
            Assert.False(GlobalBool.GetBoolValueForKey(GlobalBool.FILL_UI_TUTO));
            Assert.Null(Object.FindObjectOfType<TalroDor.FillShikaku.Tuto>());

            Click("PlayButton");
            Assert.True(GlobalBool.GetBoolValueForKey(GlobalBool.FILL_UI_TUTO));
        }

        [Fact]
        public void A_completed_level_hides_the_level_start_texts_at_once()
        {
            GlobalBool.SetBoolValueForKey(GlobalBool.TUTO, true);
            Click("PlayButton");
            Engine.Run(2.4f);
            Click("StartButton");
            // Winning right after Start must hide the level-start text container within a tenth of
            // a second.
            TalroDor.GameManager.Instance.Win();
            Engine.Run(0.1f);
            Assert.False(UITutoContainer.instance.gameObject.activeSelf);
        }
    }
}
