/*
 * Tests the coin rewards: the end-of-level reward with its claim, x5 and no-thanks choices, and
 * the claim wheel whose arrow angle picks a multiplier. It also covers the coins earned while away
 * and collectable coins taken from a pool. Balance reads the reward currency directly, so the
 * tests compare what is paid with what the screen shows. PlayWhile fixes the running temporary
 * event before Play, and AwayFor quits, moves the saved open time back and boots again.
 */
using TalroDor.DalmevanTune;
using TalroDor.Internal;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.UI;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Security.Tests
{
    public class RewardsTests : Game
    {
        static int Balance => RewardManagerSettings.instance.currency.GetValue();

        static void Win()
        {
            Click("StartButton");
            SolveBoard();
        }

        /// <summary>An event of that type runs, so the one drawn at Play is not another: only a gold event doubles the reward.</summary>
        static void PlayWhile(TemporaryEventType type)
        {
            EventRuns(type);
            Play();
        }

        /// <summary>The player closes the game, the saved last-open time goes back, and the game opens again.</summary>
        static void AwayFor(int hours)
        {
            Engine.Quit();
            // 36000000000 equals TimeSpan.FromHours(1).Ticks; the new time is saved before Boot so
            // the restarted game reads it.
            PlayerPrefs.SetString("OFFLINE_LAST_OPEN_TIME", (long.Parse(PlayerPrefs.GetString("OFFLINE_LAST_OPEN_TIME")) - hours * 36000000000L).ToString());
            PlayerPrefs.Save();
            Host.Program.Boot();
            Engine.Run(LoadingSeconds);
        }

        [Fact]
        public void A_won_level_shows_its_reward_and_claim_pays_it_once()
        {
            PlayWhile(TemporaryEventType.SpeedMilestone);
            Win();
            // The won level offers 50 coins and pays none of them until a claim; the offer still
            // reads 50 a second later.
            Assert.Equal("50", Text("RewardCoins"));
            Engine.Run(1f);
            Assert.Equal("50", Text("RewardCoins"));
            Assert.Equal(0, Balance);

            Click("ClaimButton");
            Engine.Run(2f);
            Assert.Equal("50", Text("CoinTotal"));
            // After its use, Engine.Click returns false for the claim button, and the balance
            // stays at 50.
            Assert.False(Engine.Click("ClaimButton"));
            Assert.Equal(50, Balance);
        }

        [Fact]
        public void Claim_x5_pays_five_times_the_reward_after_the_video_and_no_thanks_pays_nothing()
        {
            PlayWhile(TemporaryEventType.SpeedMilestone);
            Win();
            int shown = Advertisement.Shown.Count;
            Click("ClaimX5Button");
            // The x5 claim plays one video and pays 5 * 50 = 250.
            Assert.Equal(shown + 1, Advertisement.Shown.Count);
            Engine.Run(2f);
            Assert.Equal("250", Text("CoinTotal"));

            Click("NextButton");
            Win();
            Engine.Run(2f);
            // No thanks on the next win leaves the balance at 250 and closes the reward panel.
            Click("NoThanksButton");
            Assert.Equal(250, Balance);
            Assert.DoesNotContain("RewardCoins", Engine.Screen());
        }

        [Fact]
        public void While_the_gold_event_runs_the_claimed_reward_counts_double()
        {
            PlayWhile(TemporaryEventType.GoldMilestone_3x);
            Win();
            Click("ClaimButton");
            Engine.Run(2f);
            // The 50-coin reward is doubled to 100.
            Assert.Equal(100, Balance);
        }

        [Fact]
        public void After_an_hour_away_the_offline_coins_show_and_claim_pays_them()
        {
            AwayFor(1);
            // One hour away offers 180 coins; the claim pays them and disables the button, and the
            // panel closes two seconds later.
            Assert.Equal("180", Text("OfflineCoins"));
            Click("OfflineClaimButton");
            Assert.Equal(180, Balance);
            Assert.Contains("[OfflineClaimButton] (disabled)", Engine.Screen());
            Engine.Run(2f);
            Assert.DoesNotContain("OfflineCoins", Engine.Screen());
            Assert.Contains("[PlayButton]", Engine.Screen());
        }

        [Fact]
        public void Offline_time_is_capped_at_two_hours_under_a_minute_earns_nothing_and_x5_pays_five_times()
        {
            // Zero hours away is under a minute, so no offline panel appears.
            AwayFor(0);
            Assert.DoesNotContain("OfflineCoins", Engine.Screen());

            // Three hours away are counted as two, 2 * 180 = 360, and x5 then pays 5 * 360 = 1800.
            AwayFor(3);
            Assert.Equal("360", Text("OfflineCoins"));
            Click("OfflineClaimX5Button");
            Assert.Equal(1800, Balance);
        }

        [Fact]
        public void The_claim_wheel_stopped_pays_the_reward_times_its_multiplier_and_goes_on()
        {
            Play();
            Win();
            Click("ClaimWheelButton");
            // Choosing the wheel hides the claim button and leaves the x5 button unclickable.
            Assert.DoesNotContain("[ClaimButton]", Engine.Screen());
            Assert.False(Engine.Click("ClaimX5Button"));
            Engine.Run(0.5f);
            Click("WheelStopButton");
            Assert.Contains("particles: ConfettiLeft", Engine.Screen());
            int coef = int.Parse(Text("WheelCoef"));
            Click("WheelClaimButton");
            // The wheel claim pays 50 times the coefficient shown, and only once: five seconds
            // later level 2 is loaded and the balance is unchanged.
            Assert.Equal(50 * coef, Balance);
            Assert.Equal((50 * coef).ToString(), Text("WheelCollected"));

            Engine.Run(5f);
            Assert.Equal("Level 2", Text("LevelText"));
            Assert.Equal(50 * coef, Balance);
        }

        [Fact]
        public void Next_pressed_while_the_wheel_counts_up_leaves_the_end_of_the_count_up_whole_and_the_next_level_loaded_once()
        {
            Play();
            Win();
            Click("ClaimWheelButton");
            Click("WheelStopButton");
            Click("WheelClaimButton");
            // Next is clicked right after the claim, while the wheel still counts up;
            // NEXT_ROUND_KEY ends at 1, and level 2 shows the first of its 8 selections.
            Click("NextButton");
            Click("StartButton");
            Drag(0, 0, 0, 0);
            Engine.Run(5f);
            Assert.Equal(1, PlayerPrefs.GetInt(UIClaimWheel.NEXT_ROUND_KEY));
            Assert.Equal("Level 2", Text("LevelText"));
            Assert.Equal("1/8", Text("SelectionText"));
        }

        [Fact]
        public void The_wheel_multiplier_follows_the_arrow_angle_and_a_reward_under_50_is_still_paid()
        {
            RewardManagerSettings.instance.coinsReward = 20;
            Play();
            Win();
            Click("ClaimWheelButton");
            var wheel = Object.FindObjectOfType<UIClaimWheel>();
            // Arrow angles map to coefficients: 45 gives 1, 135 gives 2, 225 gives 3 and 315 gives
            // 5.
            foreach (var (angle, coef) in new[] { (45, 1), (135, 2), (225, 3), (315, 5) })
            {
                wheel.arrowTransform.localEulerAngles = new Vector3(0, 0, angle);
                Assert.Equal(coef, wheel.OnClick());
            }
            wheel.arrowTransform.localEulerAngles = new Vector3(0, 0, 135);
            wheel.OnClick();
            Click("WheelClaimX1Button");
            // At 135 degrees the coefficient is 2, so the 20-coin reward pays 20 * 2 = 40.
            Assert.Equal(40, Balance);
        }

        [Fact]
        public void A_collected_coin_pays_its_worth_and_goes_back_to_its_pool()
        {
            var coin = RewardManager.SpawnCoin(Vector3.zero, Quaternion.identity, null);
            coin.OnPicked();
            // A second pick of the same coin pays nothing more, so the balance is one coin value.
            coin.OnPicked();
            Assert.Equal(RewardPrefab.GetIconicCoinValue(), Balance);
            Assert.False(coin.gameObject.activeSelf);
            Assert.Contains("particles: CoinCollectEffect", Engine.Screen());

            Engine.Run(6f);
            Assert.DoesNotContain("particles: CoinCollectEffect", Engine.Screen());
            // After six seconds the effect is gone, and the next spawn returns the same instance
            // from the pool.
            Assert.Same(coin, RewardManager.SpawnCoin(Vector3.one, Quaternion.identity, null));
        }
    }
}
