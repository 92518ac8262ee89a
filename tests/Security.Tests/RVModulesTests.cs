/*
 * Tests the rewarded-video modules reached through RVWrapper, mostly the wheel of fortune at slot
 * 0. The tests cover opening and closing it from the hub, the spin that plays a video and pays a
 * reward, the 8-hour wait kept in VPlayerPrefs, and the start and skip-level videos. The
 * constructor puts every test at OnDay3AtLevel3 first. Videos are counted from Advertisement.Shown
 * and analytics events from GameAnalytics.Sent; each test takes a count before acting and compares
 * it after.
 */
using System;
using System.Linq;
using GameAnalyticsSDK;
using Services;
using TalraTia.Tech.RVModules;
using TalraTia.Tech.WheelOfFortune;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Security.Tests
{
    public class RVModulesTests : Game
    {
        static RVModule Wheel => RVWrapper.Instance.rvModules[0];

        /// <summary>
        /// Counts only the rewarded placement, so other ads that are shown do not change it.
        /// </summary>
        static int Videos => Advertisement.Shown.Count(p => p == "Rewarded_Android");

        /// <summary>
        /// Skips the first count entries, leaving only the events sent after a snapshot taken from
        /// GameAnalytics.Sent.Count.
        /// </summary>
        static string[] SentSince(int count) => GameAnalytics.Sent.Skip(count).ToArray();

        /// <summary>
        /// Needs a newline right after the bracketed name, so a disabled button, listed as "[name]
        /// (disabled)", does not count as offered.
        /// </summary>
        static bool Offered(string name) => Engine.Screen().Contains($"[{name}]\n");

        public RVModulesTests() => OnDay3AtLevel3();

        /// <summary>The wheel opened from its button, its spin button ready, the video watched and the spin over.</summary>
        static void Spin()
        {
            Click("WheelButton");
            // One second fills the spin button's delay bar, as the spin-button test checks; the
            // following 3.5 seconds let the spin finish.
            Engine.Run(1f);
            Click("WheelSpinButton");
            Engine.Run(3.5f);
        }

        [Fact]
        public void The_hub_shows_a_module_by_name_or_slot_and_hides_it_and_tells_analytics()
        {
            int sent = GameAnalytics.Sent.Count;
            RVWrapper.Instance.ShowFromIGButton("WheelOfFortune");
            Assert.True(Wheel.gameObject.activeInHierarchy);
            Assert.Contains("custom:AdMob:CustomRV:Enter Source=In Game Button", SentSince(sent));
            Assert.Contains("custom:MetaRVMOpen ModuleName=RVWrapper, Source=In Game Button", SentSince(sent));

            sent = GameAnalytics.Sent.Count;
            RVWrapper.OnEndRVModule();
            Assert.False(Wheel.gameObject.activeInHierarchy);
            Assert.Contains("custom:AdMob:RvTurnDown", SentSince(sent));
            Assert.Contains("custom:MetaRVMClose ModuleOpenId=In Game Button, ModuleName=RVWrapper, Source=In Game Button", SentSince(sent));

            // A slot index equal to Count is past the last module, so nothing is shown; slot 0
            // then shows the wheel.
            RVWrapper.Instance.Show(RVWrapper.Instance.rvModules.Count);
            Assert.False(RVWrapper.Instance.VisibilityState);
            RVWrapper.Instance.ShowFromIGButton(0);
            Assert.True(RVWrapper.Instance.VisibilityState);
        }

        [Fact]
        public void The_wheel_spins_to_the_reward_won_after_the_video_gives_it_into_the_balance_and_waits_8_hours()
        {
            int videos = Videos, sent = GameAnalytics.Sent.Count;
            Spin();
            Assert.Equal(videos + 1, Videos);
            var reward = Wheel.reward;
            // The watched event names the pack and the amount of the first content entry, with an
            // empty Item.
            Assert.Contains($"custom:MetaRVWatched RvType=GetReward, Source=In Game Button, ModuleOpenId=In Game Button, Pack={reward.packName}, Item=, ItemQuantity={reward.content[0].amount}", SentSince(sent));
            int index = Wheel.Rewards.IndexOf(reward);
            // Each reward takes a 90-degree slice centred at index * 90 + 45, and the wheel turns
            // the other way to bring it under the pointer. For example, index 1 gives (360 - 135)
            // % 360 = 225 degrees, checked to one decimal place.
            Assert.Equal((360f - (index * 90 + 45)) % 360, GameObject.Find("SliceRoot").transform.eulerAngles.z, 1);
            Assert.Equal("0", Text("CoinTotal"));

            Click("WheelCloseButton");
            // Closing the wheel pays the reward, which is why the total was still 0 before; the
            // button then stays hidden, even after a restart.
            Assert.Equal(reward.id, Text("CoinTotal"));
            Assert.False(Offered("WheelButton"));
            Restart();
            Assert.False(Offered("WheelButton"));
        }

        [Fact]
        public void The_wheel_button_s_bounce_stops_while_it_is_disabled_and_starts_again_when_it_is_enabled()
        {
            var button = GameObject.Find("WheelButton");
            // The button is turned off and on and runs for half a second; it is then disabled for
            // three seconds, after which no tween is left on its transform.
            button.SetActive(false);
            button.SetActive(true);
            Engine.Run(0.5f);
            button.SetActive(false);
            Engine.Run(3);
            Assert.False(DG.Tweening.DOTween.IsTweening(button.transform));

            button.SetActive(true);
            Assert.True(DG.Tweening.DOTween.IsTweening(button.transform));
        }

        [Fact]
        public void The_spin_button_can_be_pressed_once_its_delay_bar_is_full_and_its_click_plays_the_video()
        {
            Click("WheelButton");
            // Right after opening, the spin button is disabled and a click on it plays no video.
            Assert.Contains("[WheelSpinButton] (disabled)", Engine.Screen());
            int videos = Videos;
            Click("WheelSpinButton");
            Assert.Equal(videos, Videos);

            Engine.Run(1f);
            Assert.Contains("fill WheelSpinDelayFill 1.00", Engine.Screen());
            Click("WheelSpinButton");
            Assert.Equal(videos + 1, Videos);
        }

        [Fact]
        public void The_wheel_s_clock_moves_on_a_second_each_second()
        {
            Click("WheelButton");
            var before = TimeSpan.Parse(Text("WheelClock"));
            // The wait is 2.05 seconds rather than 2, so the shown clock has surely passed two
            // whole seconds; the difference is compared rounded to whole seconds.
            Engine.Run(2.05f);
            Assert.Equal(2, (TimeSpan.Parse(Text("WheelClock")) - before).TotalSeconds, 0);
        }

        [Fact]
        public void The_start_bonus_video_gives_the_level_a_hint_and_is_kept_taken()
        {
            int videos = Videos;
            Click("StartRVButton");
            Assert.Equal(videos + 1, Videos);
            // The taken flag is written to PlayerPrefs as 1, and the button is no longer offered.
            Assert.Equal(1, PlayerPrefs.GetInt("StartRVTaken"));
            Assert.False(Offered("StartRVButton"));
            Click("StartButton");
            Assert.Equal("1", Text("HintAmount"));
        }

        [Fact]
        public void After_a_loss_the_skip_video_plays_the_next_level()
        {
            Click("StartButton");
            // Raising onGameWinLose with false ends the level as a loss; skipping level 3 this way
            // then shows level 4.
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Click("ContinueSkipButton");
            int videos = Videos;
            Click("SkipLevelRVButton");
            Engine.Run(0.1f);
            Assert.Equal(videos + 1, Videos);
            Assert.Equal("Level 4", Text("LevelText"));
        }

        [Fact]
        public void Rewards_are_drawn_by_their_weights()
        {
            var candidates = Wheel.RewardPicker.Config.rewardCandidates;
            // Every weight is zero except the third candidate's, so every draw picks it; its
            // reward shows as 200 coins.
            candidates.ForEach(c => c.weight = 0);
            candidates[2].weight = 1;
            Spin();
            Click("WheelCloseButton");
            Assert.Equal("200", Text("CoinTotal"));
        }

        [Fact]
        public void The_wheel_button_shows_again_8_hours_after_it_was_opened_even_after_a_restart()
        {
            Click("WheelButton");
            Click("WheelCloseButton");
            Assert.False(Offered("WheelButton"));
            var opened = VPlayerPrefs.GetLong("WOF_LAST_OPEN_TIME");
            // Moving the open time 7.9 hours back is still inside the wait, so the button stays
            // hidden after the restart; moving it 8 hours back brings the button back.
            VPlayerPrefs.SetLong("WOF_LAST_OPEN_TIME", opened - TimeSpan.FromHours(7.9).Ticks);
            Restart();
            Assert.False(Offered("WheelButton"));
            VPlayerPrefs.SetLong("WOF_LAST_OPEN_TIME", opened - TimeSpan.FromHours(8).Ticks);
            Restart();
            Assert.True(Offered("WheelButton"));
            // Nothing is stored under LAST_OPEN_TIME; the open time is kept only under the WOF_
            // key.
            Assert.Null(PlayerPrefs.GetString("LAST_OPEN_TIME", null));
        }

        [Fact]
        public void The_reward_is_given_once_and_a_wheel_closed_without_its_video_gives_nothing()
        {
            Spin();
            int videos = Videos;
            // After a spin, a second press plays no video, and calling Close again pays nothing
            // more.
            Click("WheelSpinButton");
            Assert.Equal(videos, Videos);
            Click("WheelCloseButton");
            var coins = Text("CoinTotal");
            Wheel.Close();
            Assert.Equal(coins, Text("CoinTotal"));

            // When the wheel is reopened and closed without watching, no coins are paid and a
            // turn-down event is sent.
            RVWrapper.Instance.ShowFromIGButton(0);
            int sent = GameAnalytics.Sent.Count;
            Click("WheelCloseButton");
            Assert.Equal(coins, Text("CoinTotal"));
            Assert.Contains("custom:AdMob:RvTurnDown", SentSince(sent));
        }
    }
}
