/*
 * Covers the in-level HUD: the progress bar in its default, race and icon forms, the stars, and
 * the grid progression that grants a bonus hint. PlayLevel picks a level index before opening it,
 * Win forces a win, and Lose raises the lose event and skips the continue offer. After each change
 * BarTween runs the engine before a bar's Image fill is read. Solve(Grid()) supplies the drags for
 * the correct zones.
 */
using System.Linq;
using TalroDor;
using TalroDor.FillShikaku;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class LevelHudTests : Game
    {
        /// <summary>The bar's step: a short delay, then its tween.</summary>
        const float BarTween = 0.6f;

        static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

        static void PlayLevel(int index)
        {
            CurrentLevel.instance.currentLevel = index;
            Click("PlayButton");
            Click("StartButton");
        }

        static void Win()
        {
            GameManager.Instance.Win();
            // 1.1 s lets the win's screens and rewards settle before the caller asserts.
            Engine.Run(1.1f);
        }

        static void Lose()
        {
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Click("ContinueSkipButton");
        }

        [Fact]
        public void Each_correct_zone_moves_the_level_bar_and_the_win_completes_it()
        {
            Play();
            Click("StartButton");
            Assert.Equal(0f, Fill("LevelBarFill"));
            Assert.Equal(("1", "2"), (Text("LevelBarCurrent"), Text("LevelBarNext")));
            var drags = Solve(Grid());
            // Every drag but the last: each of the 8 correct zones adds 1/8, so after drag i the
            // fill is (i + 1)/8, for example 3/8 after the third; the win is then forced and must
            // take the bar to 1.
            for (int i = 0; i < drags.Count - 1; i++)
            {
                Drag(drags[i].x0, drags[i].y0, drags[i].x1, drags[i].y1);
                Engine.Run(BarTween);
                Assert.Equal((i + 1) / 8f, Fill("LevelBarFill"), 3);
            }
            // Taken before the win because GameObject.Find only finds active objects, and the bar
            // may no longer be reachable that way afterwards.
            var bar = GameObject.Find("LevelBarFill").GetComponent<Image>();
            GameManager.Instance.Win();
            Engine.Run(BarTween);
            Assert.Equal(1f, bar.fillAmount);
        }

        [Fact]
        public void A_zone_made_again_or_a_wrong_zone_leaves_the_bar_and_a_lost_level_empties_it()
        {
            Play();
            Click("StartButton");
            // A zone whose clue is above 1, so that a single cell of it makes a zone of the wrong
            // size.
            var one = Solve(Grid()).First(d => Grid()[d.x0, d.y0] > 1);
            // The zone is made, made again, replaced by a one-cell wrong zone at its far corner,
            // then made once more; it is still counted once, giving 1/8 on both the counter and
            // the bar.
            Drag(one.x0, one.y0, one.x1, one.y1);
            Drag(one.x0, one.y0, one.x1, one.y1);
            Drag(one.x1, one.y1, one.x1, one.y1);
            Drag(one.x0, one.y0, one.x1, one.y1);
            Engine.Run(BarTween);
            Assert.Equal("1/8", Text("SelectionText"));
            Assert.Equal(1 / 8f, Fill("LevelBarFill"));

            // Held before the loss for the same reason as in the first case; the lost level leaves
            // the bar empty.
            var bar = GameObject.Find("LevelBarFill").GetComponent<Image>();
            Lose();
            Engine.Run(BarTween);
            Assert.Equal(0f, bar.fillAmount);
        }

        [Fact]
        public void Only_the_last_level_before_the_bonus_gives_a_hint_then_the_grid_starts_over()
        {
            // The listener is built inactive so its private fields are set before it is enabled
            // and subscribes; DontDestroyOnLoad keeps it counting across scene loads.
            int stepsCompleted = 0;
            var probe = new GameObject("Probe");
            probe.SetActive(false);
            var listener = probe.AddComponent<AAGameEventListenerBool>();
            Engine.SetField(listener, "gameEvent", Asset<AAGameEventBool>("OnGridProgressionStepCompleted"));
            var action = new UnityEventBool();
            action.AddListener(_ => stepsCompleted++);
            Engine.SetField(listener, "Action", action);
            Object.DontDestroyOnLoad(probe);
            probe.SetActive(true);

            // Winning level index 2 moves the grid to step 3/4 with no hint given and raises the
            // step event once.
            PlayLevel(2);
            Win();
            Assert.Equal(0, ButtonHint.instance.HintAmount);
            Assert.Contains("text GridCurrentStep: \"3/4\"", Engine.Screen());
            Assert.Contains("text GridNextStep: \"4/4\"", Engine.Screen());
            Assert.Contains("text GridLevel: \"Level 4\"", Engine.Screen());
            Assert.Equal(1, stepsCompleted);

            // The next win reaches the bonus step and grants one hint, which is also saved to the
            // preference.
            Click("NextButton");
            Click("StartButton");
            Win();
            Assert.Equal(1, ButtonHint.instance.HintAmount);
            Assert.Equal(1, PlayerPrefs.GetInt("HintAmount"));
            Assert.Contains("text GridCurrentStep: \"Bonus!\"", Engine.Screen());
            Assert.Contains("text GridNextStep: \"+1 Hint\"", Engine.Screen());
            Assert.True(stepsCompleted > 1);

            // After the bonus the grid starts over at 1/4 and no further hint is given, so the
            // count stays 1.
            Click("NextButton");
            Click("StartButton");
            Win();
            Assert.Equal(1, ButtonHint.instance.HintAmount);
            Assert.Contains("text GridCurrentStep: \"1/4\"", Engine.Screen());
        }

        [Fact]
        public void Each_correct_zone_lights_a_star_and_a_won_level_lights_them_all_with_the_triple_star_sound()
        {
            Play();
            Click("StartButton");
            var drags = Solve(Grid());
            // Each correct zone lights one more star with the PopStar sound; the last zone lights
            // every star, inactive ones included, and plays the triple-star sound.
            for (int i = 0; i < drags.Count - 1; i++)
            {
                Drag(drags[i].x0, drags[i].y0, drags[i].x1, drags[i].y1);
                Assert.Equal(i + 1, Object.FindObjectsOfType<StarUI>().Count(s => s.active));
                Assert.Contains("sound: PopStar", Engine.Screen());
            }
            var last = drags[drags.Count - 1];
            Drag(last.x0, last.y0, last.x1, last.y1);
            Assert.All(Object.FindObjectsOfType<StarUI>(true), s => Assert.True(s.active));
            Assert.Contains("sound: TripleStarSucces", Engine.Screen());
        }

        [Fact]
        public void The_race_bar_keeps_what_each_zone_adds()
        {
            // With the race bar, two correct zones leave a fill of 0.2.
            MenuManagerSettings.instance.progressionBarType = PROGRESSION_BAR_TYPE.Race;
            PlayLevel(1);
            foreach (var d in Solve(Grid()).Take(2))
            {
                Drag(d.x0, d.y0, d.x1, d.y1);
                Engine.Run(BarTween);
            }
            Assert.Equal(0.2f, Fill("LevelBarFill"), 3);
        }

        [Fact]
        public void The_icon_bar_counts_the_steps_down_on_its_stars_and_a_level_won_adds_half_a_star_a_level_lost_takes_it()
        {
            // The icon bar starts full with three full stars and counts down: one zone of 8 leaves
            // 7/8 and empties the third star, and a win fills it again.
            MenuManagerSettings.instance.progressionBarType = PROGRESSION_BAR_TYPE.SecondType;
            PlayLevel(1);
            Engine.Run(BarTween);
            Image[] Yellow() => Object.FindObjectsOfType<StarElement>().Select(s => s.transform.Find("fullYellow").GetComponent<Image>()).ToArray();
            var yellow = Yellow();
            float[] Stars() => yellow.Select(i => i.fillAmount).ToArray();
            Assert.Equal(new[] { 1f, 1f, 1f }, Stars());
            Assert.Equal(1f, Fill("IconBarFill"));

            var one = Solve(Grid())[0];
            Drag(one.x0, one.y0, one.x1, one.y1);
            Engine.Run(BarTween);
            Assert.Equal(7 / 8f, Fill("IconBarFill"));
            Assert.Equal(new[] { 1f, 1f, 0f }, Stars());

            Win();
            Assert.Equal(new[] { 1f, 1f, 1f }, Stars());

            Click("NextButton");
            Click("StartButton");
            // The star images are fetched again once the next level has started; after the loss
            // the third star reads 0.
            yellow = Yellow();
            Lose();
            Engine.Run(BarTween);
            Assert.Equal(new[] { 1f, 1f, 0f }, Stars());
        }
    }
}
