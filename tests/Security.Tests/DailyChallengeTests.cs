/*
 * Drives the daily challenge calendar as a player would. Each test opens the daily tab, picks a
 * day button, and plays and solves that day's level. It then checks the calendar marks, the stored
 * progress, the active scene and the analytics events. Clicking, engine time and board solving
 * come from the Game base, which boots a fresh game in its own data folder. PlayDay finds day
 * buttons by index, so it needs the calendar already open. All expectations are relative to
 * DateTime.Today, so the exact numbers depend on the date of the run.
 */
using System;
using System.Linq;
using DG.Tweening;
using GameAnalyticsSDK;
using TalroDor;
using TalroDor.FillShikaku;
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class DailyChallengeTests : Game
    {
        /// <summary>
        /// Seconds of engine time OpenCalendar waits after the tab click so the opening animation
        /// has finished before buttons are read.
        /// </summary>
        const float Tween = 0.4f;

        /// <summary>
        /// Single throws unless exactly one button carries that date; .Date drops the time of day,
        /// so b.date must hold a midnight value to match.
        /// </summary>
        static DailyChallengeLevelButton DayButton(DateTime date) =>
            UnityEngine.Object.FindObjectsOfType<DailyChallengeLevelButton>().Single(b => b.date == date.Date);

        static void OpenCalendar()
        {
            Click("DailyTab");
            Engine.Run(Tween);
        }

        /// <summary>Clicks the day of the month shown (the Nth day button), then the level's start button.</summary>
        static void PlayDay(int day)
        {
            // The index is the day of the month, as the summary says, so
            // PlayDay(DateTime.Today.Day) opens today's level.
            Assert.True(Engine.Click("DayButton(Clone)", day));
            Engine.Run(0.1f);
            Click("StartButton");
        }

        [Fact]
        public void The_daily_tab_shows_this_month_with_today_selected_and_the_days_after_it_locked()
        {
            Click("DailyTab");
            Engine.Run(0.25f);
            // After only 0.25 s of opening, today's button is still being animated, which is how
            // the test sees that today is the selected day.
            Assert.True(DOTween.IsTweening(DayButton(DateTime.Today).transform));

            Engine.Run(0.3f);
            Assert.Equal(DateTime.Today.ToString("MMMM yyyy"), Text("MonthText"));
            // One button per day of this month, for example 30 buttons in a 30-day month.
            Assert.Equal(DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month),
                UnityEngine.Object.FindObjectsOfType<DailyChallengeLevelButton>().Length);
            Assert.True(DayButton(DateTime.Today).incompletedObject.activeSelf);
            // Days after today are locked; today and the days before it are not.
            Assert.All(UnityEngine.Object.FindObjectsOfType<DailyChallengeLevelButton>(),
                b => Assert.Equal(b.date > DateTime.Today, b.lockedObject.activeSelf));
            // The today button only appears when another month is shown, as the month navigation
            // test checks.
            Assert.DoesNotContain("[TodayButton]", Engine.Screen());
            // With nothing won yet, the notification equals today's day number, for example 12 on
            // the 12th.
            Assert.Equal(DateTime.Today.Day.ToString(), Text("DailyNotification"));
        }

        [Fact]
        public void A_day_plays_its_level_in_the_daily_scene_and_sends_the_analytics()
        {
            OpenCalendar();
            // Only analytics events sent after this count are searched below.
            int sent = GameAnalytics.Sent.Count;
            PlayerPrefs.SetInt("HintAmount", 1);
            PlayDay(DateTime.Today.Day);

            Assert.Equal(LevelManager.DailyChallengeId, SceneManager.GetActiveScene().name);
            // The daily id key stores the zero-based day index, so the 12th is saved as 11.
            Assert.Equal(DateTime.Today.Day - 1, PlayerPrefs.GetInt(LevelManager.DailyChallengeId));
            Assert.False(MainMenu.instance.Active);
            Assert.Contains("[HintButton]", Engine.Screen());
            // The reported level is that same zero-based index, for example level=11 on the 12th.
            Assert.Contains($"custom:LevelPlay world=All, levelType=DailyChallengesLevels, level={DateTime.Today.Day - 1}, difficulty=NA",
                GameAnalytics.Sent.Skip(sent));
        }

        [Fact]
        public void A_new_player_gets_no_level_1_tutorial_on_a_daily_level()
        {
            OpenCalendar();
            PlayDay(DateTime.Today.Day);
            // No tutorial flag is set in this test, yet a daily level must not show the level 1
            // tutorial.
            Assert.DoesNotContain("TutoStep1", Engine.Screen());
        }

        [Fact]
        public void Winning_a_day_marks_it_done_back_on_the_calendar_and_keeps_the_level_reached()
        {
            OpenCalendar();
            PlayDay(DateTime.Today.Day);
            SolveBoard();
            Click("NextButton");

            Assert.True(MainMenu.instance.Active);
            Assert.Contains("toggle DailyTab on", Engine.Screen());
            Assert.True(DayButton(DateTime.Today).completedObject.activeSelf);
            // Today now counts as won, so the notification drops by one, for example to 11 on the
            // 12th.
            Assert.Equal((DateTime.Today.Day - 1).ToString(), Text("DailyNotification"));
            // The regular level index stays 0, so a daily win does not advance the main game.
            Assert.Equal(0, CurrentLevel.instance.currentLevel);
            // Only checked after the 1st: day 1 of the month, reached with AddDays(1 - Day), must
            // still be open because only today was won.
            if (DateTime.Today.Day > 1)
                Assert.True(DayButton(DateTime.Today.AddDays(1 - DateTime.Today.Day)).incompletedObject.activeSelf);

            // Restart boots again on the same data folder, so the completed mark must have been
            // saved.
            Restart();
            OpenCalendar();
            Assert.True(DayButton(DateTime.Today).completedObject.activeSelf);
        }

        [Fact]
        public void Play_after_a_daily_plays_the_level_reached_in_the_game_scene_and_its_win_marks_no_day()
        {
            GlobalBool.SetBoolValueForKey(GlobalBool.TUTO, true);
            GlobalBool.SetBoolValueForKey(GlobalBool.FILL_UI_TUTO, true);
            OpenCalendar();
            PlayDay(DateTime.Today.Day);
            SolveBoard();
            Click("NextButton");
            Click("HomeTab");
            Click("PlayButton");
            Assert.Equal("Game", SceneManager.GetActiveScene().name);

            Click("StartButton");
            SolveBoard();
            Click("NextButton");
            Assert.False(MainMenu.instance.Active);
            // The first regular win leads to level 2 without a return to the menu, so the earlier
            // daily win left the level reached at 1.
            Assert.Equal("Level 2", Text("LevelText"));
        }

        [Fact]
        public void With_daily_challenges_off_the_tab_opens_the_external_page()
        {
            Asset<GlobalBool>("enableDailyChallenges").value = false;
            int opened = Application.OpenedUrls.Count;
            OpenCalendar();

            // One OpenCalendar is expected to open the same external page twice. The month title
            // stays empty because no calendar is built.
            Assert.Equal(new[] { "https://redirect.example/daily/redirect.link", "https://redirect.example/daily/redirect.link" },
                Application.OpenedUrls.Skip(opened));
            Assert.Equal("", Text("MonthText"));
        }

        [Fact]
        public void Next_and_previous_month_cross_the_year_end_and_today_comes_back()
        {
            OpenCalendar();
            // Thirteen steps forward always cross a December-to-January change, whatever month the
            // run starts in.
            for (int k = 1; k <= 13; k++)
            {
                Click("NextMonthButton");
                Assert.Equal(DateTime.Today.AddMonths(k).ToString("MMMM yyyy"), Text("MonthText"));
            }
            // Twenty-six steps back go from 13 months ahead to 13 months behind, crossing the year
            // end twice more.
            for (int k = 12; k >= -13; k--)
            {
                Click("PrevMonthButton");
                Assert.Equal(DateTime.Today.AddMonths(k).ToString("MMMM yyyy"), Text("MonthText"));
            }
            Assert.Contains("[TodayButton]", Engine.Screen());

            Click("TodayButton");
            Assert.Equal(DateTime.Today.ToString("MMMM yyyy"), Text("MonthText"));
            Assert.DoesNotContain("[TodayButton]", Engine.Screen());
        }

        [Fact]
        public void In_variant_1_a_cycle_older_than_the_days_of_this_month_selects_day_1()
        {
            ABTestHandlerSO.instance.ABTestDaily.value = 1;
            // The variant's cycle is stored as starting 29 days ago, in yyyy-MM-dd form.
            PlayerPrefs.SetString("DailyChallengeParaStartDate", DateTime.Today.AddDays(-29).ToString("yyyy-MM-dd"));
            Click("DailyTab");
            Engine.Run(0.25f);

            // The expected day is max(1, Day - 28) of this month: day 2 on the 30th, day 1 on the
            // 20th.
            var selected = DateTime.Today.AddDays(Math.Max(1, DateTime.Today.Day - 28) - DateTime.Today.Day);
            Assert.True(DOTween.IsTweening(DayButton(selected).transform));
        }

        [Fact]
        public void A_day_won_twice_counts_once()
        {
            OpenCalendar();
            PlayDay(DateTime.Today.Day);
            SolveBoard();
            Click("NextButton");
            PlayDay(DateTime.Today.Day);
            SolveBoard();
            Click("NextButton");

            // Two wins of the same day lower the count by one only, for example to 11 on the 12th
            // rather than 10.
            Assert.Equal((DateTime.Today.Day - 1).ToString(), Text("DailyNotification"));
            Click("PrevMonthButton");
            Assert.True(DayButton(DateTime.Today).completedObject.activeSelf);
        }

        [Fact]
        public void A_date_gives_the_same_level_on_every_run_and_another_date_another_level()
        {
            OpenCalendar();
            PlayDay(DateTime.Today.Day);
            var today = Grid();

            Restart();
            OpenCalendar();
            PlayDay(DateTime.Today.Day);
            // Assert.Equal compares the two arrays element by element, so the same date must give
            // the same clue values after a restart.
            Assert.Equal(today, Grid());

            Click("HomeButton");
            OpenCalendar();
            Click("PrevMonthButton");
            // Day 1 of the previous month is always a different date from today.
            PlayDay(1);
            Assert.NotEqual(today, Grid());
        }
    }
}
