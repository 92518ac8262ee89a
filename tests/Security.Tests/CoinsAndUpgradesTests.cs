/*
 * Checks that every coin entry point changes one shared Currency, that the counter text follows
 * it, and that upgrades charge a price rising per level and are saved. Coins is the settings'
 * currency object, which the counter and the upgrade buttons are shown to share. Upgrade(n) finds
 * the button by name so that OnClicked can be called without the click path. The flying-coin test
 * advances engine time in steps and checks the balance between landings.
 */
using TalraTia.Tech.Items;
using TalroDor.Internal;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.UI;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class CoinsAndUpgradesTests : Game
    {
        static Currency Coins => RewardManagerSettings.instance.currency;

        static UpgradeButton Upgrade(int n) => GameObject.Find("UpgradeButton" + n).GetComponent<UpgradeButton>();

        [Fact]
        public void The_counter_shows_the_balance_the_cheat_button_raises_it_by_1000_and_it_is_kept()
        {
            // A new game starts at 0. The cheat adds 1000, disables its own button, and the total
            // is kept after a relaunch.
            Assert.Equal("0", Text("CoinTotal"));

            Click("Give1000CoinsButton");
            Assert.Equal("1000", Text("CoinTotal"));
            Assert.Contains("[Give1000CoinsButton] (disabled)", Engine.Screen());

            Restart();
            Assert.Equal("1000", Text("CoinTotal"));
        }

        [Fact]
        public void An_upgrade_bought_with_coins_raises_its_level_and_price_and_is_kept()
        {
            Assert.Equal("Level 1", Text("UpgradeLevel1"));
            Click("Give1000CoinsButton");
            Assert.Contains("UpgradeHandText", Engine.Screen());

            // The first level is taken with the video: no coins are spent.
            int shown = UnityEngine.Advertisements.Advertisement.Shown.Count;
            Click("UpgradeButton1");
            Assert.Equal(shown + 1, UnityEngine.Advertisements.Advertisement.Shown.Count);
            Assert.Equal("Level 2", Text("UpgradeLevel1"));
            // Prices here triple with each level: 30 for the next level, then 90, and 270 in the
            // last test.
            Assert.Equal("30", Text("UpgradePrice1"));
            Assert.Equal("1000", Text("CoinTotal"));
            Assert.DoesNotContain("UpgradeHandText", Engine.Screen());

            // The paid level costs 30, so the balance goes from 1000 to 970.
            Click("UpgradeButton1");
            Assert.Equal("Level 3", Text("UpgradeLevel1"));
            Assert.Equal("90", Text("UpgradePrice1"));
            Assert.Equal("970", Text("CoinTotal"));

            Restart();
            Assert.Equal("Level 3", Text("UpgradeLevel1"));
            Assert.Equal("90", Text("UpgradePrice1"));
            Assert.Equal("970", Text("CoinTotal"));
            // The level is saved under "Upgrade1" and reloaded on relaunch.
            Assert.Equal(3, PlayerPrefs.GetInt("Upgrade1"));

            Click("PlayButton");
            Click("StartButton");
            // Once a level has started, the upgrade button is no longer on screen.
            Assert.DoesNotContain("UpgradeButton1", Engine.Screen());
        }

        [Fact]
        public void Every_entry_changes_the_one_balance_kept_as_AADalmevanCoin_and_the_counter_follows()
        {
            var counter = Object.FindObjectOfType<CoinUiParent>();
            // Assert.Same demands the very same Currency object, not an equal one.
            Assert.Same(Coins, counter.coinCount);
            Assert.Same(Coins, UpgradeManagerSettings.instance.UpgradeButton2.coin);

            counter.AddCoin(5);
            counter.Add1coin();
            Assert.Equal("6", Text("CoinTotal"));
            // Traced: 5 + 1 gives 6, yet after ForceAddCoin(40) the total reads 40, not 46.
            counter.ForceAddCoin(40);
            Assert.Equal("40", Text("CoinTotal"));
            Click("Give1000CoinsButton");
            Assert.Equal("1040", Text("CoinTotal"));
            Coins.Remove(1000, null);
            // 41 is more than the 40 left, and the total stays at 40.
            Coins.Remove(41, null);
            Assert.Equal("40", Text("CoinTotal"));
            Coins.Collect(2);
            Assert.Equal(42, PlayerPrefs.GetInt("AADalmevanCoin"));
            Assert.Equal("42", Text("CoinTotal"));
        }

        [Fact]
        public void Coins_flown_to_the_counter_pay_their_share_as_they_land_and_a_reload_pays_the_rest()
        {
            var start = (RectTransform) GameObject.Find("Give1000CoinsButton").transform;
            var counter = (RectTransform) GameObject.Find("CoinTotal").transform;
            bool landed = false;
            RewardManager.ForceCoinsEarned(120);
            RewardManager.SpawnUICoins(start, counter, (RectTransform) counter.parent, () => landed = true);
            Engine.Run(0.9f);
            // After 0.9 s, some but not all of the 120 coins have landed, and the text matches the
            // balance at that moment.
            Assert.InRange(Coins.GetValue(), 1, 119);
            Assert.Equal(Coins.GetValue().ToString(), Text("CoinTotal"));
            Engine.Run(2f);
            Assert.True(landed);
            Assert.Equal("120", Text("CoinTotal"));
            Assert.Equal(0, RewardManager.instance.coinsEarned);

            // With addToCurrency false, the flight lands without adding to the 120.
            RewardManager.SpawnUICoins(start, counter, (RectTransform) counter.parent, null, addToCurrency: false);
            Engine.Run(2f);
            Assert.Equal(120, Coins.GetValue());

            RewardManager.ForceCoinsEarned(7);
            RewardManager.SpawnUICoins(start, counter, (RectTransform) counter.parent, null);
            Engine.Run(0.1f);
            Click("PlayButton");
            // Leaving only 0.1 s after the spawn, before the coins land, still ends at 120 + 7 =
            // 127.
            Assert.Equal(127, Coins.GetValue());
        }

        [Fact]
        public void The_price_rises_as_the_settings_say_and_without_enough_coins_or_past_the_top_level_nothing_is_bought()
        {
            PlayerPrefs.SetInt("Upgrade1", 2);
            PlayerPrefs.SetInt("Upgrade3", 10);
            Restart();
            Assert.Equal("30", Text("UpgradePrice1"));
            // Level 2 costs 30 and the balance is 0, so the direct call buys nothing.
            Upgrade(1).OnClicked();
            Assert.Equal("Level 2", Text("UpgradeLevel1"));

            Coins.ForceAdd(30);
            Click("UpgradeButton1");
            Assert.Equal(0, Coins.GetValue());
            Assert.Equal("90", Text("UpgradePrice1"));
            Coins.ForceAdd(90);
            Click("UpgradeButton1");
            // Each purchase uses up exactly the price: 30 leaves 0, and 90 then raises the price
            // to 270.
            Assert.Equal("270", Text("UpgradePrice1"));

            // Upgrade 3 (50, x2 a level) is at its top level, 10.
            Coins.ForceAdd(100000);
            Upgrade(3).OnClicked();
            Assert.Equal("Level 10", Text("UpgradeLevel3"));
            Assert.Equal(100000, Coins.GetValue());
        }
    }
}
