/*
 * Tests the skin shop: its item states, buying with coins or a video, and equipping. It also
 * covers the new-item popup, progress toward a skin over wins, packs and rewards that unlock
 * skins, the cheat buttons and when the shop entry points show. The constructor starts each test
 * at OnDay3AtLevel3. States reads each PaymentPicker's text as "name: state", and Skin looks items
 * up by name in Shop.Instance, so the checks cover both the screen and the shop data. Restart
 * checks that purchases, the equipped skin and opened packs are kept.
 */
using System.Linq;
using TalraTia.Tech.Items;
using TalraTia.Tool.Shop;
using TalroDor;
using TalroDor.DalmevanTune;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Security.Tests
{
    public class ShopTests : Game
    {
        static Currency Coins => RewardManagerSettings.instance.currency;

        /// <summary>
        /// Single throws if the name matches no item or more than one.
        /// </summary>
        static Skin Skin(string name) => Shop.Instance.items.Single(s => s.name == name);

        /// <summary>
        /// The tests read this array in the shop's listed order, as their expected arrays show.
        /// </summary>
        static string[] States() => Object.FindObjectsOfType<PaymentPicker>().Select(p => p.text.text).ToArray();

        public ShopTests() => OnDay3AtLevel3();

        static void Win()
        {
            Click("StartButton");
            SolveBoard();
            Engine.Run(1f);
        }

        [Fact]
        public void The_shop_opens_on_its_category_with_each_item_and_its_state()
        {
            Assert.DoesNotContain("ShopItemText", Engine.Screen());
            Click("ShopButton");
            Assert.Equal("Skins", Text("CategoryText"));
            // Every skin starts locked and the starter pack available; the first item costs 200,
            // and its buy button is disabled while there are no coins.
            Assert.Equal(new[] { "Red: locked", "Blue: locked", "Green: locked", "Gold: locked", "Neon: locked", "Crystal: locked", "Starter pack: available" }, States());
            Assert.Contains("[BuyButton] (disabled)\ntext BuyPrice: \"200\"", Engine.Screen());
            Assert.Contains("text ShopItemMessage: \"Coming soon\"", Engine.Screen());
            Click("CloseShopButton");
            Assert.DoesNotContain("ShopItemText", Engine.Screen());
        }

        [Fact]
        public void Coins_buy_a_skin_a_video_unlocks_one_and_the_new_item_popup_shows_what_was_bought()
        {
            Assert.DoesNotContain("ShopNotification", Engine.Screen());
            Click("Give1000CoinsButton");
            Restart();
            // With coins enough for a skin, the notification shows after the restart.
            Assert.Equal("A skin to buy", Text("ShopNotification"));
            Click("ShopButton");
            Click("BuyButton");
            // Buying the first skin, Red, costs 200: 1000 - 200 = 800.
            Assert.Equal("800", Text("CoinTotal"));
            Assert.True(Skin("Red").IsUnlocked);
            Assert.Equal("New skin unlocked!", Text("NewItemText"));
            Assert.Equal("Red", Text("NewItemName(Clone)"));
            Click("NewItemCloseButton");
            Assert.DoesNotContain("NewItemText", Engine.Screen());

            int shown = Advertisement.Shown.Count;
            Click("RVButton");
            Assert.Equal(shown + 1, Advertisement.Shown.Count);
            // The video unlocks Gold, fourth in the list, and disables the video button.
            Assert.Equal("Gold: owned", States()[3]);
            Assert.Contains("[RVButton] (disabled)", Engine.Screen());
            Assert.Equal("Gold", Text("NewItemName(Clone)"));
            // The popup holds only the new Gold preview; the earlier Red one is not left beside
            // it.
            Assert.Equal(new[] { "Gold(Clone)" }, GameObject.Find("NewItemController").GetComponentsInChildren<Transform>(true)
                .Select(t => t.name).Where(n => n.EndsWith("(Clone)")).ToArray());
        }

        [Fact]
        public void An_owned_skin_chosen_is_equipped_shown_in_the_level_and_kept_with_what_is_owned_after_a_restart()
        {
            Shop.Instance.UnlockWithVirtualMoney(Skin("Blue"));
            Shop.Instance.UnlockWithVirtualMoney(Skin("Green"));
            Click("ShopButton");
            // A click on the first item, Red, which is locked, equips nothing and shows no banner.
            Click("ShopItem(Clone)");
            Assert.False(Skin("Red").IsEquipped);
            Assert.DoesNotContain("SkinBannerText", Engine.Screen());

            // Engine.Click with 2 and then 3 picks the second and third ShopItem clones, Blue then
            // Green; only the last one clicked ends up equipped.
            Engine.Click("ShopItem(Clone)", 2);
            Engine.Run(0.1f);
            Assert.Equal("Skin: Blue", Text("SkinBannerText"));
            Engine.Click("ShopItem(Clone)", 3);
            Engine.Run(0.1f);
            Assert.Equal("Skin: Green", Text("SkinBannerText"));
            Assert.Equal(new[] { "Red: locked", "Blue: owned", "Green: equipped" }, States().Take(3));

            // The equipped skin and the owned set survive a restart, and the banner shows again
            // when play starts.
            Restart();
            Assert.Equal("Skin: Green", Text("SkinBannerText"));
            Click("PlayButton");
            Assert.Equal("Skin: Green", Text("SkinBannerText"));
            Assert.Equal(new[] { "Blue", "Green" }, Shop.Instance.Collected.Select(s => s.name));
        }

        [Fact]
        public void Each_win_steps_toward_the_next_skin_and_at_100_percent_a_video_unlocks_it_then_the_next_level_plays()
        {
            Click("PlayButton");
            Win();
            // Each win adds 10 percent toward Red, the first skin not owned, and no claim button
            // shows below 100 percent.
            Assert.Equal("10%", Text("SkinProgressText"));
            Assert.Equal("Red", GameObject.Find("NextSkinImage").GetComponent<UnityEngine.UI.Image>().sprite.name);
            Assert.DoesNotContain("ClaimSkinButton", Engine.Screen());

            // With the saved steps set to 9, one more win reaches 100 percent.
            PlayerPrefs.SetInt(SkinProgressionManager.SkinProgressionSave, 9);
            Click("NextButton");
            Win();
            Assert.Equal("100%", Text("SkinProgressText"));
            Assert.Equal("Red", GameObject.Find("SkinOfferImage").GetComponent<UnityEngine.UI.Image>().sprite.name);
            Click("ClaimSkinButton");
            Assert.Equal("Red", Text("UnlockedSkinName"));
            Assert.True(Skin("Red").IsUnlocked);
            // After the unlock popup closes, the next level, 5, loads within 1.2 seconds.
            Click("CloseUnlockedSkinButton");
            Engine.Run(1.2f);
            Assert.Equal("Level 5", Text("LevelText"));
        }

        [Fact]
        public void The_cheats_unlock_and_lock_every_skin_and_the_toggle_flips_each_one()
        {
            Click("UnlockAllSkinsButton");
            Assert.All(Shop.Instance.items, s => Assert.True(s.IsUnlocked));
            Click("LockAllSkinsButton");
            Assert.Empty(Shop.Instance.Collected);
            Shop.Instance.UnlockWithVirtualMoney(Skin("Red"));
            // The toggle flips each skin: Red, which is owned, becomes locked and every other skin
            // becomes owned, leaving Count - 1 owned.
            Click("UnlockLockAllSkinsButton");
            Assert.Equal(Shop.Instance.items.Count - 1, Shop.Instance.Collected.Count());
            Assert.False(Skin("Red").IsUnlocked);
        }

        [Fact]
        public void The_shop_wheel_and_chest_buttons_show_from_level_3_on_the_third_day_of_play()
        {
            // The free chest's button is on; it shows its dock only when a chest is ready.
            string[] Shown() => new[] { "[ShopButton]", "[WheelButton]" }.Where(Engine.Screen().Contains)
                .Concat(GameObject.Find("FreeChestButton") != null ? new[] { "FreeChestButton" } : new string[0]).ToArray();
            Assert.Equal(3, Shown().Length);
            // Level 1 hides all three; level 5 with an install date one day back hides them too,
            // so both the level and the day of play count.
            CurrentLevel.instance.currentLevel = 1;
            Restart();
            Assert.Empty(Shown());
            CurrentLevel.instance.currentLevel = 5;
            PlayerPrefs.SetString("FirstInstallDateTime", System.DateTime.UtcNow.AddDays(-1).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Restart();
            Assert.Empty(Shown());
        }

        [Fact]
        public void While_the_skin_event_runs_the_shop_button_shows_its_time_left_and_a_skin_not_owned()
        {
            EventRuns(TemporaryEventType.RandomSkins);
            // The timer's time left starts at 9 hours, and the skin shown is one not yet owned.
            Assert.StartsWith("09:", Text("ShopEventTimer"));
            Assert.False(Skin(GameObject.Find("ShopEventSkin").GetComponent<UnityEngine.UI.Image>().sprite.name).IsUnlocked);
        }

        [Fact]
        public void A_skin_costs_its_price_too_few_coins_buy_nothing_and_an_owned_skin_is_not_bought_again()
        {
            Coins.ForceAdd(199);
            Click("ShopButton");
            var red = Object.FindObjectsOfType<PaymentButton>().First(p => p.item.name == "Red");
            // 199 coins are one short of the 200 price, so nothing is bought and nothing is taken.
            red.Purchase();
            Assert.False(Skin("Red").IsUnlocked);
            Assert.Equal(199, Coins.GetValue());

            Coins.ForceAdd(1);
            Shop.Instance.Refresh();
            // At exactly 200 the button becomes usable after Refresh, and the purchase leaves 0.
            Assert.True(red.button.interactable);
            red.Purchase();
            Assert.Equal(0, Coins.GetValue());
            Coins.ForceAdd(500);
            // Red is now owned, so a further purchase keeps the 500 and the purchase count stays
            // at 1.
            red.Purchase();
            Assert.Equal(500, Coins.GetValue());
            Assert.Equal(1, ((PaymentCurrency) Skin("Red").payment).numberOfPurchaseDone);
        }

        [Fact]
        public void A_pack_gives_its_content_once_when_collected_and_a_reward_its_rolled_skin_only_then()
        {
            Coins.ForceAdd(1000);
            Click("ShopButton");
            var pack = Object.FindObjectsOfType<PaymentButton>().Single(p => p.item is Bundle);
            pack.Purchase();
            // The pack costs 200 and unlocks Blue among its content.
            Assert.Equal(800, Coins.GetValue());
            Assert.True(Skin("Blue").IsUnlocked);

            var reward = ScriptableObject.CreateInstance<Reward>();
            reward.fallbackRewardForced = ScriptableObject.CreateInstance<Reward>();
            reward.subCategoriesSkin = new() { (SubCategorySkinData) Shop.Instance.categories[0].subCategories[0] };
            // OnInitialized rolls a skin from the first subcategory; the roll is not Blue, which
            // is owned, and it stays locked until OnCollect.
            reward.OnInitialized();
            var rolled = (Skin) reward.content.Single().item;
            Assert.NotSame(Skin("Blue"), rolled);
            Assert.False(rolled.IsUnlocked);
            Assert.True(reward.OnCollect());
            Assert.True(rolled.IsUnlocked);
            // Collecting the reward spends no coins.
            Assert.Equal(800, Coins.GetValue());
        }

        [Fact]
        public void The_starter_pack_sells_once_then_shows_as_opened_after_a_restart_too()
        {
            Coins.ForceAdd(1200);
            Click("ShopButton");
            var pack = Object.FindObjectsOfType<PaymentButton>().Single(p => p.item is Bundle);
            pack.Purchase();
            // The second purchase of the starter pack takes nothing: 1200 - 200 = 1000.
            pack.Purchase();
            Assert.Equal(1000, Coins.GetValue());
            Restart();
            Click("ShopButton");
            // After a restart its state reads opened.
            Assert.Contains("Starter pack: opened", States());
        }

        [Fact]
        public void Progression_takes_ten_wins_to_reach_the_first_skin_not_owned_then_starts_again()
        {
            Shop.Instance.UnlockWithVirtualMoney(Skin("Red"));
            // With Red owned, Blue becomes the next skin.
            Assert.Same(Skin("Blue"), SkinProgressionManager.GetNextSkin());
            for (int i = 1; i <= 10; i++)
            {
                // Ten steps of 0.1 reach 1, and no step before the tenth does.
                Assert.NotEqual(1f, SkinProgressionManager.ProgressPercent);
                SkinProgressionManager.DoProgress();
            }
            Assert.Equal(1f, SkinProgressionManager.ProgressPercent);
            // An eleventh step starts the progress again at 0.1.
            SkinProgressionManager.DoProgress();
            Assert.Equal(0.1f, SkinProgressionManager.ProgressPercent);

            Click("UnlockAllSkinsButton");
            // With every skin owned there is no next skin.
            Assert.Null(SkinProgressionManager.GetNextSkin());
        }
    }
}
