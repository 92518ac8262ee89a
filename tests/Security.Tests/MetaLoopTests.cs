/*
 * Checks the meta loop around levels: quests, the daily reward and its notification, temporary
 * events and the smiley rival. Saved state is moved through PlayerPrefs keys and Restart, with
 * dates stored either in round-trip form or as ticks. Results are read from the screen dump, from
 * Texts (every TMP text with one name) and from the current quest save. StartAndDraw8 and
 * PlayUntilAnEventStarts bundle the player steps that several cases repeat.
 */
using System;
using System.Linq;
using TalroDor.DalmevanTune;
using Unity.Notifications.Android;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class MetaLoopTests : Game
    {
        /// <summary>
        /// Keys rewritten to move the last event launch and the last reward claim into the past.
        /// </summary>
        const string EventDate = "DalmevanTemporaryEventsSaveLaunchDate", RewardDate = "Dalmevan_Last_Daily_reward_Date";

        static string[] Texts(string name) => UnityEngine.Object.FindObjectsOfType<TMPro.TMP_Text>().Where(t => t.name == name).Select(t => t.text).ToArray();

        static QuestsSave Quests => QuestsManager.Instance.CurrentSave;

        static bool Shows(string line) => Engine.Screen().Contains(line);

        /// <summary>The player starts the level and draws the 1 eight times: each drag starts a rectangle.</summary>
        static void StartAndDraw8()
        {
            Play();
            Click("StartButton");
            for (int i = 0; i < 8; i++)
                Drag(3, 3, 3, 3);
            Engine.Run(1f);
        }

        [Fact]
        public void Drags_move_a_quest_to_its_goal_it_is_claimed_for_its_coins_once_and_the_quests_are_kept()
        {
            StartAndDraw8();
            Click("QuestsButton");
            Assert.Equal(new[] { "Draw 8 rectangles", "Complete 2 levels", "Collect 3 coins" }, Texts("QuestDesc"));
            // Claiming pays 30 coins, and after that no claim button is left to click.
            Click("QuestClaimButton");
            Assert.Equal("30", Text("CoinTotal"));
            Assert.False(Engine.Click("QuestClaimButton"));

            // After a restart the claimed slot holds the next quest, while the third quest's
            // progress of 1 and the global 1/3 are kept.
            Restart();
            Click("StartButton");
            Engine.Run(1f);
            Click("QuestsButton");
            Assert.Equal(new[] { "Win 3 levels", "Complete 2 levels", "Collect 3 coins" }, Texts("QuestDesc"));
            Assert.Equal(1, Quests.QuestsState[2].Progress);
            Assert.Equal("1/3", Text("GlobalQuestProgress"));
        }

        [Fact]
        public void The_quests_button_shows_while_a_level_is_played_and_tells_when_a_quest_can_be_claimed()
        {
            // The button is hidden on the menu, shows 1 s into a level, and gets its notification
            // once eight drags complete a quest.
            Assert.False(Shows("[QuestsButton]"));
            Play();
            Click("StartButton");
            Engine.Run(1f);
            Assert.True(Shows("[QuestsButton]"));
            Assert.False(Shows("QuestsNotification"));
            for (int i = 0; i < 8; i++)
                Drag(3, 3, 3, 3);
            Assert.True(Shows("QuestsNotification"));
            Click("QuestsButton");
            Assert.True(Shows("[QuestClaimButton]"));
        }

        [Fact]
        public void Quests_count_up_to_their_goal_and_a_claimed_or_skipped_slot_gets_the_next_quest_of_the_list()
        {
            var quests = QuestsManager.Instance;
            // 20 counts of one type and one ended game give progress 8, 1, 0: the first quest
            // stops at its goal of 8, and the second counts the game.
            quests.TriggerEvent(QuestType.DUEL_TIME, 20);
            quests.OnGameEnded(0, false, 0);
            Assert.Equal(new[] { 8f, 1f, 0f }, Quests.QuestsState.Select(q => q.Progress));

            // Claiming slot 0 loads list entry 3 with its progress at 0 and raises the global
            // progress to 1.
            quests.Claim(0);
            Assert.Equal(3, Quests.QuestsState[0].DataIndex);
            Assert.Equal(0, Quests.QuestsState[0].Progress);
            Assert.Equal(1, Quests.GlobalQuestProgress);

            // Skipping shows one ad and gives slot 0 entry 4, while the other slots keep entries 1
            // and 2.
            int shown = UnityEngine.Advertisements.Advertisement.Shown.Count;
            Click("StartButton");
            Engine.Run(1f);
            Click("QuestsButton");
            Click("QuestSkipButton");
            Assert.Equal(shown + 1, UnityEngine.Advertisements.Advertisement.Shown.Count);
            Assert.Equal(new[] { 4, 1, 2 }, Quests.QuestsState.Select(q => q.DataIndex));
        }

        [Fact]
        public void The_daily_reward_pays_once_a_day_then_the_next_day_pays_the_next_one()
        {
            // The first claim pays 50, and a second claim the same day pays nothing.
            Click("DailyRewardClaimButton");
            Assert.Equal("50", Text("CoinTotal"));
            Click("DailyRewardClaimButton");
            Assert.Equal("50", Text("CoinTotal"));

            Restart();
            Assert.False(Shows("[DailyRewardClaimButton]"));
            // Dating the last claim a day back makes the next reward available after a restart:
            // day two pays 100, for 150 in all.
            PlayerPrefs.SetString(RewardDate, DateTime.UtcNow.AddDays(-1).ToString("o"));
            Restart();
            Click("DailyRewardClaimButton");
            Assert.Equal("150", Text("CoinTotal"));
            Assert.Equal(new[] { "50", "100" }, Texts("GiftCoins"));
        }

        [Fact]
        public void The_next_daily_reward_waits_a_full_day_and_the_week_starts_again_after_its_last_day()
        {
            var daily = DailyRewardManager.Instance;
            // 23 hours is too soon; a full day on index 6, the last day, pays 500 and takes the
            // index back to 0.
            daily.LastCollectDate = DateTime.UtcNow.AddHours(-23);
            Assert.False(daily.IsRewardAvailable());
            daily.LastCollectDate = DateTime.UtcNow.AddDays(-1);
            daily.CurrentDailyIndex = 6;
            daily.Claim();
            Assert.Equal(500, TalroDor.Internal.Settings.UI.RewardManagerSettings.instance.currency.GetValue());
            Assert.Equal(0, daily.CurrentDailyIndex);
            Assert.False(daily.IsRewardAvailable());
        }

        [Fact]
        public void Leaving_the_game_schedules_the_next_reward_notification_and_opening_it_cancels_it()
        {
            Click("DailyRewardClaimButton");
            // Quitting after a claim schedules the notification about a day ahead; booting again
            // clears what was scheduled.
            Engine.Quit();
            var fire = AndroidNotificationCenter.Scheduled.Last().FireTime;
            Assert.InRange(fire, DateTime.Now.AddHours(23.9), DateTime.Now.AddDays(1));

            Host.Program.Boot();
            Engine.Run(LoadingSeconds);
            Assert.Empty(AndroidNotificationCenter.Scheduled);
        }

        [Fact]
        public void The_reward_notification_is_set_for_the_moment_the_reward_is_ready_whatever_the_time_spent_in_the_game()
        {
            // The last claim is dated so that the reward is ready in one hour; 2 s spent in game
            // must not move the fire time, which has to fall within 1 s before and 0.5 s after
            // that moment.
            var ready = DateTime.Now.AddHours(1);
            PlayerPrefs.SetString(RewardDate, ready.ToUniversalTime().AddDays(-1).ToString("o"));
            Restart();
            System.Threading.Thread.Sleep(2000);
            Engine.Quit();
            Assert.InRange(AndroidNotificationCenter.Scheduled.Last().FireTime, ready.AddSeconds(-1), ready.AddSeconds(0.5));
        }

        /// <summary>
        /// The player goes home and plays, up to six times, until a temporary event launched after
        /// that date starts; tells whether one did.
        /// </summary>
        static bool PlayUntilAnEventStarts(DateTime after)
        {
            // Only an event launched after the given date counts, so an event already saved is
            // ignored.
            bool Started() => TemporaryEventsManager.Instance.LastEvent != null && TemporaryEventsManager.Instance.LastEvent.Date > after;
            for (int i = 0; i < 6 && !Started(); i++)
            {
                Click("HomeButton");
                Click("PlayButton");
            }
            return Started();
        }

        [Fact]
        public void A_temporary_event_starts_by_chance_which_grows_at_each_scene_until_one_starts()
        {
            var before = DateTime.UtcNow;
            // A fixed seed makes the chance rolls repeat: the first scene starts no event, and one
            // starts within six more.
            UnityEngine.Random.InitState(1);
            Click("PlayButton");
            Assert.Null(TemporaryEventsManager.Instance.LastEvent);
            Assert.True(PlayUntilAnEventStarts(before));
        }

        [Fact]
        public void A_temporary_event_starts_shows_its_banner_with_its_icon_and_its_time_left_on_the_play_button()
        {
            Assert.True(PlayUntilAnEventStarts(DateTime.MinValue));
            // After 2.7 s exactly one banner icon is active and has faded in past half; 0.3 s
            // later the text matches the localized name of the event type.
            Engine.Run(2.7f);
            var icons = UnityEngine.Object.FindObjectOfType<TemporaryEventsView>().BannerItemSelector;
            var icon = new[] { icons.GoldDock, icons.SpeedDock, icons.SkinDock }.Single(dock => dock.activeSelf);
            Assert.True(icon.GetComponent<CanvasGroup>().alpha > 0.5f);
            Engine.Run(0.3f);
            var type = TemporaryEventsManager.Instance.LastEvent.EventType;
            Assert.Equal(I2.Loc.LocalizationManager.GetTranslation("TemporaryEvents/" + type), Text("TemporaryEventText"));

            // With the saved type forced to SpeedMilestone, the play button timer starts with 09:
            // and the speed icon shows.
            PlayerPrefs.SetInt("DalmevanTemporaryEventsSaveEventType", (int) TemporaryEventType.SpeedMilestone);
            Restart();
            Assert.StartsWith("09:", Text("PlayEventTimer"));
            Assert.True(Shows("PlayEventSpeed"));
        }

        [Fact]
        public void A_new_temporary_event_waits_until_the_last_one_is_over()
        {
            Assert.True(PlayUntilAnEventStarts(DateTime.MinValue));
            // A launch 590 s ago still blocks a new event and one 601 s ago lets one start, so a
            // running event lasts between those two times.
            foreach (var (secondsAgo, refreshed) in new[] { (590, false), (601, true) })
            {
                var launch = DateTime.UtcNow.AddSeconds(-secondsAgo);
                PlayerPrefs.SetString(EventDate, launch.Ticks.ToString());
                Restart();
                Assert.Equal(refreshed, PlayUntilAnEventStarts(launch));
            }
        }

        [Fact]
        public void The_smiley_loses_while_the_rival_is_ahead_and_wins_once_the_player_is()
        {
            // The rival's face is read from its sprite name; 2 s in it shows losing, and two
            // drags, at (0, 0) and from (1, 0) to (1, 2), switch it to winning.
            string Face() => UnityEngine.Object.FindObjectOfType<SmileyManager>().SpriteRenderer.sprite.name;
            Play();
            Click("StartButton");
            Engine.Run(2f);
            Assert.Equal("SmileyLose", Face());
            Drag(0, 0, 0, 0);
            Drag(1, 0, 1, 2);
            Assert.Equal("SmileyWin", Face());
        }
    }
}
