/*
 * Checks the key count, the chest room and the free chest through the text dump of the screen,
 * with the coin balance and key count read straight from their managers. OpenChest clicks a chest
 * and then waits in real time until the animators of every ChestHidder are on. Reopen saves a key
 * count and the time of the last free chest, then relaunches, so each test starts from a chosen
 * saved state.
 */
using System;
using System.Linq;
using Services;
using TalraTia.Tech.ChestRoom;
using TalraTia.Tech.RVModules;
using TalroDor.Internal.Settings.UI;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class ChestsTests : Game
    {
        static int Balance => RewardManagerSettings.instance.currency.GetValue();

        static int Keys => ChestRoomKeysManager.Instance.CurrentKeys;

        /// <summary>
        /// Only whole lines that equal the text are counted, so "[Chest(Clone)]" does not also
        /// match "[Chest(Clone)] (disabled)".
        /// </summary>
        static int Shown(string line) => Engine.Screen().Split('\n').Count(l => l == line);

        const string NewBest = "text ChestReward: \"NEW BEST\"";

        /// <summary>
        /// Single throws unless exactly one module has that name.
        /// </summary>
        static RVModule Module(string name) => RVWrapper.Instance.rvModules.Single(m => m.name == name);

        /// <summary>A chest clicked; its content's animator starts 10 ms later (a real-time wait).</summary>
        static void OpenChest()
        {
            Click("Chest(Clone)");
            // Engine time alone does not start the animators, so each pass sleeps 5 ms of real
            // time and then runs the engine for 0.02 s. The loop stops once no animator is off, or
            // after 5 real seconds.
            var until = DateTime.Now.AddSeconds(5);
            while (Module("ChestRoom").GetComponentsInChildren<ChestHidder>().Any(h => !h.image.GetComponent<Animator>().enabled) && DateTime.Now < until)
            {
                System.Threading.Thread.Sleep(5);
                Engine.Run(0.02f);
            }
            Engine.Run(0.1f);
        }

        /// <summary>The player comes back with the keys, or the free chest last opened hours ago.</summary>
        static void Reopen(int keys, double freeChestHoursAgo = 0)
        {
            PlayerPrefs.SetInt(ChestRoomKeysManager.TOTAL_COLLECTED_KEY, keys);
            // The time is stored as a UTC file time; for example, 25 gives a moment 25 hours
            // before now.
            VPlayerPrefs.SetLong("FreeChest_Last_Open_Time", DateTime.UtcNow.AddHours(-freeChestHoursAgo).ToFileTimeUtc());
            Restart();
        }

        [Fact]
        public void A_key_shown_in_a_level_is_collected_into_the_one_count_the_popup_shows_it_and_it_is_kept()
        {
            Click("LevelsButton");
            Engine.Run(1f);
            Click("LevelButton(Clone)");
            Click("StartButton");
            Assert.Equal(0, Shown("[Key]"));

            Click("HomeButton");
            Click("LevelsButton");
            Engine.Run(1f);
            Assert.True(Engine.Click("LevelButton(Clone)", 4));
            Engine.Run(1f);
            Click("StartButton");
            Click("Key");
            Engine.Run(1f);
            Assert.Equal(1, Keys);
            Assert.Equal(0, Shown("[Key]"));
            Assert.Equal(1, Shown("image KeyIcon(Clone): Key"));

            Restart();
            Assert.Equal(1, Keys);
            Assert.Equal(1, Shown("image KeyIcon(Clone): Key"));
        }

        [Fact]
        public void Each_chest_uses_a_key_and_pays_its_reward_once_none_opens_without_keys_and_a_video_gives_more()
        {
            Click("ChestRoomButton");
            // With no saved keys, clicking the room button leaves the chest room inactive.
            Assert.False(Module("ChestRoom").gameObject.activeInHierarchy);

            Reopen(3);
            Click("ChestRoomButton");
            // Three keys show six chests and three lit key icons.
            Assert.Equal(6, Shown("[Chest(Clone)]"));
            Assert.Equal(3, Shown("image RoomKey(Clone): KeyOn"));
            for (int opened = 1; opened <= 3; opened++)
            {
                int before = Balance, marked = Shown(NewBest);
                OpenChest();
                var reward = Module("ChestRoom").reward;
                Assert.Equal(3 - opened, Keys);
                Assert.Equal(opened, Shown("image RoomKey(Clone): KeyOff"));
                // A chest that adds a new "NEW BEST" line pays nothing at once; any other chest
                // pays its first content amount immediately.
                Assert.Equal(before + (Shown(NewBest) > marked ? 0 : reward.content[0].amount), Balance);
            }
            Assert.Equal(3, Shown("[Chest(Clone)] (disabled)"));

            int paid = Balance;
            // With no keys left, the click changes nothing: the three unopened chests stay enabled
            // and the balance is the same.
            OpenChest();
            Assert.Equal(3, Shown("[Chest(Clone)]"));
            Assert.Equal(paid, Balance);

            // The video refills the keys to three. Closing the room hides the wrapper, and the
            // count survives the relaunch.
            Click("MoreKeysButton");
            Assert.Equal(3, Keys);
            Assert.Equal(3, Shown("image RoomKey(Clone): KeyOn"));
            Click("ChestRoomCloseButton");
            Assert.False(RVWrapper.Instance.VisibilityState);
            Restart();
            Assert.Equal(3, Keys);
        }

        [Fact]
        public void The_key_popup_shows_the_saved_count_as_keys_are_spent_or_given_for_a_video()
        {
            Reopen(3);
            Click("ChestRoomButton");
            OpenChest();
            Assert.Equal(2, Shown("image KeyIcon(Clone): Key"));
            OpenChest();
            OpenChest();
            Assert.Equal(0, Shown("image KeyIcon(Clone): Key"));
            Click("MoreKeysButton");
            Assert.Equal(3, Shown("image KeyIcon(Clone): Key"));
        }

        [Fact]
        public void The_best_reward_is_marked_in_the_chest_that_finds_it_first_and_paid_once_when_the_room_closes()
        {
            Reopen(3);
            var candidates = Module("ChestRoom").RewardPicker.Config.rewardCandidates;
            // Only the "500 coins" candidate keeps a weight, so every chest draws it. The first is
            // marked NEW BEST and pays nothing (balance 0), the second pays 500, and closing the
            // room pays the marked one: 500 + 500 = 1000.
            candidates.ForEach(c => c.weight = c.reward.packName == "500 coins" ? 1 : 0);
            Click("ChestRoomButton");
            Assert.Equal(1, Shown("image BestRewardImage: Coins500"));
            OpenChest();
            Assert.Equal(1, Shown(NewBest));
            Assert.Equal(0, Balance);
            OpenChest();
            Assert.Equal(1, Shown("text ChestReward: \"x500\""));
            Assert.Equal(500, Balance);

            Click("ChestRoomCloseButton");
            Assert.Equal(1000, Balance);
            Assert.Equal("1000", Text("CoinTotal"));
        }

        [Fact]
        public void The_free_chest_opens_after_a_video_its_animation_pays_its_prize_and_the_next_waits_a_day()
        {
            OnDay3AtLevel3();
            Assert.False(Module("FreeChest").gameObject.activeInHierarchy);
            // With the day and level met and the last free chest 25 hours ago, the relaunch shows
            // the free chest.
            Reopen(0, 25);
            Assert.True(Module("FreeChest").gameObject.activeInHierarchy);
            Assert.Null(GameObject.Find("FreeChestButtonDock"));

            Click("FreeChestOpenButton");
            var prize = Module("FreeChest").reward;
            Assert.Equal(prize.itemName, Text("FreeChestPrize"));
            Assert.Equal(0, Balance);
            // The balance is still 0 right after the click, and the prize is paid once 1.5 s of
            // animation have run.
            Engine.Run(1.5f);
            Assert.Equal(prize.content[0].amount, Balance);
            Assert.False(RVWrapper.Instance.VisibilityState);

            Restart();
            Assert.False(Module("FreeChest").gameObject.activeInHierarchy);
            Assert.Equal(prize.content[0].amount, Balance);
        }

        [Fact]
        public void The_free_chest_waits_for_level_3_and_the_third_day_of_play()
        {
            Reopen(0, 25);
            // Waiting 25 hours alone is not enough until the day and level condition is also met.
            Assert.False(Module("FreeChest").gameObject.activeInHierarchy);
            OnDay3AtLevel3();
            Assert.True(Module("FreeChest").gameObject.activeInHierarchy);
        }

        [Fact]
        public void The_free_chest_is_ready_only_a_day_after_the_last_and_no_thanks_gives_nothing()
        {
            OnDay3AtLevel3();
            // The ready point lies between these two values: 23.9 hours keeps the chest hidden,
            // while 24.1 shows it.
            Reopen(0, 23.9);
            Assert.False(Module("FreeChest").gameObject.activeInHierarchy);
            Reopen(0, 24.1);
            Assert.True(Module("FreeChest").gameObject.activeInHierarchy);
            Click("FreeChestNoThanksButton");
            Assert.False(RVWrapper.Instance.VisibilityState);

            // Declining after the open click still pays nothing, even after a 2 s run.
            Reopen(0, 24.1);
            Click("FreeChestOpenButton");
            Click("FreeChestNoThanksButton");
            Engine.Run(2f);
            Assert.Equal(0, Balance);
        }
    }
}
