/*
 * Tests the race progress bar and the fever gauge. On the bar, the player's and the rival's marks
 * move between x 0 and x 100; the gauge fills across levels and is spent with its button.
 * WinAndPlayNext finishes a level and starts the next, so the fever fill can be checked level by
 * level. Progress is driven both by board drags and by raising the incrementProgressionFloat and
 * forceProgressionFloat events directly.
 */
using TalroDor;
using TalroDor.Internal;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class RaceAndFeverTests : Game
    {
        /// <summary>The race runs from x 0 (start) to x 100 (finish).</summary>
        static float Mark(string name) => GameObject.Find(name).transform.position.x;

        /// <summary>
        /// Reads the fillAmount, from 0 to 1, of the Image on the named object.
        /// </summary>
        static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

        static float FeverFill => Fill("FeverFill");

        static UIPanelFever Fever => Object.FindObjectOfType<UIPanelFever>();

        static void WinAndPlayNext()
        {
            SolveBoard();
            Click("NextButton");
            Click("StartButton");
        }

        [Fact]
        public void The_players_mark_follows_the_correct_zones_and_the_rivals_runs_with_the_game()
        {
            Engine.Run(1f);
            // Before the level starts, the rival stays at 0 even after a second.
            Assert.Equal(0f, Mark("RivalMark"));

            Play();
            Click("StartButton");
            Drag(0, 0, 0, 0);
            Drag(1, 0, 1, 2);
            // These drags move the player to 25; moving the piece to another cell then drops the
            // mark to 12.5, while the rival advances a little as the game runs.
            Assert.Equal(25f, Mark("PlayerMark"), 3);
            Assert.InRange(Mark("RivalMark"), 0.5f, 2f);

            Drag(1, 0, 1, 1);
            Assert.Equal(12.5f, Mark("PlayerMark"), 3);
        }

        [Fact]
        public void The_fever_fills_over_levels_its_button_starts_it_and_it_drains_to_its_end()
        {
            Play();
            Click("StartButton");
            Engine.Run(0.5f);
            // After one level the fever fill is 0.25, then 0.75 after the next and 1 after the
            // third; the separate FeverGauge image reads 0.7.
            Assert.Equal(0.25f, FeverFill, 3);
            Assert.Equal(0.7f, Fill("FeverGauge"), 3);
            WinAndPlayNext();
            Assert.Equal(0.75f, FeverFill, 3);
            Assert.DoesNotContain("[FeverButton]", Engine.Screen());

            WinAndPlayNext();
            Assert.Equal(1f, FeverFill);
            Engine.Run(0.5f);
            // The button shows only once the fill is full and half a second has passed.
            Assert.Contains("[FeverButton]", Engine.Screen());

            Click("FeverButton");
            Assert.Equal(FEVER_STATE.ACTIVATED, Fever.STATE);
            Engine.Run(1.5f);
            // Partway through, the fill is between full and empty; 3.5 seconds after activation it
            // has drained to 0 and the state is back to FILLING.
            Assert.InRange(FeverFill, 0.1f, 0.9f);

            Engine.Run(2f);
            Assert.Equal(FEVER_STATE.FILLING, Fever.STATE);
            Assert.Equal(0f, FeverFill);
            Assert.DoesNotContain("[FeverButton]", Engine.Screen());
        }

        [Fact]
        public void Marks_stay_between_the_start_and_the_finish()
        {
            Click("StartButton");
            var increment = Asset<TalroDor.Internal.SOEvent.AAGameEventFloat>("incrementProgressionFloat");
            // Each raise adds a fraction of the track: 0.75 + 0.75 would be 150 but is held at
            // 100, and -0.5 then gives 50.
            increment.Raise(0.75f);
            increment.Raise(0.75f);
            Assert.Equal(100f, Mark("PlayerMark"), 3);
            increment.Raise(-0.5f);
            Assert.Equal(50f, Mark("PlayerMark"), 3);

            // Forcing the progress to -0.5 is held at 0.
            Asset<TalroDor.Internal.SOEvent.AAGameEventFloat>("forceProgressionFloat").Raise(-0.5f);
            Assert.Equal(0f, Mark("PlayerMark"), 3);

            // The rival reaches the finish once challengerLevelDuration has passed.
            Engine.Run(MenuManagerSettings.instance.progressBarRaceSettings.challengerLevelDuration + 1f);
            Assert.Equal(100f, Mark("RivalMark"), 3);
        }

        [Fact]
        public void The_fever_triggers_from_its_minimum_only_once_a_click_after_a_revive_and_its_end_empties_what_is_kept()
        {
            int triggered = 0;
            var probe = new GameObject("Probe");
            // The probe is inactive while it is wired and is kept across scene loads by
            // DontDestroyOnLoad, so it counts triggers through Replay and Revive.
            probe.SetActive(false);
            var listener = probe.AddComponent<AAGameEventListener>();
            Engine.SetField(listener, "gameEvent", Asset<AAGameEvent>("onFeverTriggered"));
            var action = new UnityEngine.Events.UnityEvent();
            action.AddListener(() => triggered++);
            Engine.SetField(listener, "Action", action);
            Object.DontDestroyOnLoad(probe);
            probe.SetActive(true);

            // At 99, a click on the fever button does not start the fever; at 100 it does, once,
            // after a loss and a revive.
            FeverSettings.instance.currentValue = 99;
            Click("StartButton");
            Click("FeverButton");
            Assert.Equal(FEVER_STATE.FILLING, Fever.STATE);
            Assert.False(Fever.isInFever);

            FeverSettings.instance.currentValue = 100;
            Click("ReplayButton");
            Click("StartButton");
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Click("ReviveButton");
            Click("FeverButton");
            Assert.True(Fever.isInFever);
            Assert.Equal(1, triggered);

            // After fadeSpeed plus half a second the fever has ended and the stored value is 0, so
            // the next level starts the gauge from empty and reaches 0.25 again.
            Engine.Run(FeverSettings.instance.fadeSpeed + 0.5f);
            Assert.False(Fever.isInFever);
            Assert.Equal(0f, FeverSettings.instance.currentValue);
            Click("ReplayButton");
            Click("StartButton");
            Assert.Equal(0.25f, FeverFill, 3);
        }
    }
}
