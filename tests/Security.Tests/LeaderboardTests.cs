/*
 * Checks the leaderboard tab, the climb shown after a win, the win/lose ratio and the rank window,
 * partly through the UI and partly by calling the leaderboard classes directly. OpenTab, Row and
 * WinLevel are shared steps: Row builds the three screen-dump lines of one entry so a whole row
 * can be matched in one string, and WinLevel starts a level and forces a win. Vibration and
 * analytics calls are recorded in lists, which the climb case counts from before the win.
 */
using System.Linq;
using Dalmevan.Meta;
using GameAnalyticsSDK;
using MoreMountains.NiceVibrations;
using TalroDor;
using TalroDor.Internal;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class LeaderboardTests : Game
    {
        /// <summary>The tab's rows show once the list is filled, 1 s after the menu.</summary>
        static void OpenTab()
        {
            Click("DailyTab");
            Click("LeaderboardTab");
            // 2.5 s leaves room past the 1 s fill delay before the rows are read.
            Engine.Run(2.5f);
        }

        static string Row(int rank, string flag, string name) =>
            $"text Rank: \"{rank}\"\nimage Flag: {flag}\ntext Name: \"{name}\"";

        static void WinLevel()
        {
            Click("StartButton");
            GameManager.Instance.Win();
            // A short run lets the win's panels appear before the caller asserts.
            Engine.Run(0.1f);
        }

        [Fact]
        public void The_tab_lists_the_players_around_the_player_with_their_names_flags_and_ranks()
        {
            OpenTab();
            var screen = Engine.Screen();
            // With the player at rank 10000, 19 rows run from 9982 to 10000; the assertions on
            // 9982 being shown and 9981 missing confirm those bounds.
            Assert.Equal(19, screen.Split('\n').Count(line => line.StartsWith("text Rank:")));
            Assert.Contains("text Rank: \"9982\"\nimage Flag: ", screen);
            Assert.Contains(Row(10000, "FR", "Player"), screen);
            // Only the player's own row carries the default name Player.
            Assert.Single(screen.Split('\n'), line => line == "text Name: \"Player\"");
            Assert.DoesNotContain("text Rank: \"9981\"", screen);
        }

        [Fact]
        public void A_confirmed_name_shows_in_the_players_row_and_is_kept_after_a_restart()
        {
            OpenTab();
            // Typing into the input changes the player's row at once, with rank and flag
            // unchanged.
            Assert.True(Engine.Type("PlayerNameInput", "Bob"));
            Assert.Contains(Row(10000, "FR", "Bob"), Engine.Screen());

            // After a restart the field and the row are filled from the saved name, and a new name
            // replaces it.
            Restart();
            OpenTab();
            Assert.Contains("input PlayerNameInput: \"Bob\"", Engine.Screen());
            Assert.Contains(Row(10000, "FR", "Bob"), Engine.Screen());
            Engine.Type("PlayerNameInput", "Ann");
            Assert.Contains(Row(10000, "FR", "Ann"), Engine.Screen());
        }

        [Fact]
        public void A_win_shows_the_climb_from_the_old_rank_to_the_new_one_and_the_tab_shows_the_new_rank()
        {
            // Counts taken before the win so that only what the win adds is compared later.
            int vibrations = MMVibrationManager.Played.Count, sent = GameAnalytics.Sent.Count;
            Click("PlayButton");
            WinLevel();
            var screen = Engine.Screen();
            // Straight after the win the new rank 9400 is already on screen, while the player's
            // row still reads 10000 with the climb flag and name beside it and the roll sound
            // playing.
            Assert.Contains("text Rank: \"9400\"", screen);
            Assert.Contains(Row(10000, "FR", "Player") + "\nimage ClimbPlayerFlag: FR\ntext ClimbPlayerName: \"Player\"", screen);
            Assert.Contains("sound: LeaderboardRoll", screen);

            // After 4 s the roll has ended: the first row shown is the player's at 9400, and the
            // climb panel reads rank 9400 and +1.
            Engine.Run(4f);
            screen = Engine.Screen();
            Assert.StartsWith(Row(9400, "FR", "Player"), screen.Substring(screen.IndexOf("text Rank:")));
            Assert.Contains("text ClimbRank: \"9400\"", screen);
            Assert.Contains("text ClimbPoints: \"+1\"", screen);
            Assert.Equal(9400, LeaderboardDataManager.GetPlayerRank());

            // 3 s more hides the climb panel; setting rank-animation events aside, the win sent
            // exactly one show and one hide leaderboard event, in that order.
            Engine.Run(3f);
            Assert.DoesNotContain("ClimbRank", Engine.Screen());
            Assert.True(MMVibrationManager.Played.Count > vibrations);
            Assert.Equal(new[] { "custom:leaderboard_show", "custom:leaderboard_hide" },
                GameAnalytics.Sent.Skip(sent).Where(e => e.StartsWith("custom:leaderboard_") && !e.Contains("rank_animation")));

            Click("NextButton");
            Click("HomeButton");
            // Back on the home screen a rank-up note shows, and the tab opens on the new rank.
            Assert.Contains("text RankUpNotification: \"Rank up!\"", Engine.Screen());
            OpenTab();
            Assert.Contains(Row(9400, "FR", "Player"), Engine.Screen());
        }

        [Fact]
        public void In_a_level_the_players_flag_and_name_show_once_it_has_started()
        {
            // The badge is absent before Start; 1 s after Start it shows the flag and then the
            // name.
            Assert.DoesNotContain("BadgeName", Engine.Screen());
            Click("StartButton");
            Engine.Run(1f);
            Assert.Contains("image BadgeFlag: FR\ntext BadgeName: \"Player\"", Engine.Screen());
        }

        [Fact]
        public void A_win_adds_10_to_the_ratio_and_a_lost_level_takes_40_within_0_and_100()
        {
            // One win adds 10 and gives 60, so the ratio starts at 50 here.
            var ratio = Asset<GlobalPlayerPrefsInt>("winLoseRatio");
            WinLevel();
            Assert.Equal(60, ratio.value);
            Assert.Equal(60, WinLoseRatioManager.GetRatio());

            ratio.value = 95;
            Click("NextButton");
            WinLevel();
            // 95 + 10 is held at the upper bound of 100.
            Assert.Equal(100, ratio.value);

            ratio.value = 30;
            Click("NextButton");
            Click("StartButton");
            // The loss is raised as the onGameWinLose event with false and the continue offer
            // skipped; 30 - 40 is held at the lower bound of 0.
            Asset<TalroDor.Internal.SOEvent.AAGameEventBool>("onGameWinLose").Raise(false);
            Click("ContinueSkipButton");
            Assert.Equal(0, ratio.value);
        }

        [Fact]
        public void The_near_player_window_centres_the_player_and_stops_at_the_top_and_bottom_of_the_board()
        {
            int[] Window(int rank)
            {
                LeaderboardDataManager.SetPlayerRank(rank);
                // A 44-slot window over 10000 players: rank 1 gives ranks 1 to 44, rank 5000 gives
                // 4978 to 5021 (22 above and 21 below), and rank 10000 gives 9957 to 10000; rank
                // -1 gets the same bottom window as 10000.
                var slots = new LeaderboardRankLogic(new LeaderboardConfig { leaderboardSize = 44, numberOfPlayers = 10000 },
                    new LeaderboardPlayerInfo()).GetNearPlayerSlots();
                return new[] { slots.Count, slots.First().rank, slots.Last().rank, slots.Single(slot => slot.isPlayer).rank };
            }

            Assert.Equal(new[] { 44, 1, 44, 1 }, Window(1));
            Assert.Equal(new[] { 44, 4978, 5021, 5000 }, Window(5000));
            Assert.Equal(new[] { 44, 9957, 10000, 10000 }, Window(10000));
            Assert.Equal(new[] { 44, 9957, 10000, 10000 }, Window(-1));
        }

        [Fact]
        public void A_win_passes_a_share_of_the_players_ahead_growing_with_the_ratio_and_none_at_the_top()
        {
            var ratio = Asset<GlobalPlayerPrefsInt>("winLoseRatio");
            // From rank 1001 a win at ratio 90 passes 100 players and at ratio 0 passes 10, so the
            // share rises with the ratio.
            LeaderboardDataManager.SetPlayerRank(1001);
            ratio.value = 90;
            WinLevel();
            Assert.Equal(1001 - 100, LeaderboardDataManager.GetPlayerRank());

            LeaderboardDataManager.SetPlayerRank(1001);
            ratio.value = 0;
            Click("NextButton");
            WinLevel();
            Assert.Equal(1001 - 10, LeaderboardDataManager.GetPlayerRank());

            bool done = false;
            Click("NextButton");
            LeaderboardDataManager.SetPlayerRank(1);
            // At rank 1 the climb, called directly, still reaches its callback within 10 s and the
            // rank stays 1.
            Leaderboard.First.Show(5, 6, "Bob", null, () => done = true);
            Engine.Run(10f);
            Assert.True(done);
            Assert.Equal(1, LeaderboardDataManager.GetPlayerRank());
        }
    }
}
