/*
 * Checks when ads and the no-ads purchase take effect, and that the consent answer is kept.
 * Interstitials are counted from the shared Advertisement.Shown log, so each test compares a count
 * taken before with the count after, never an absolute number. ThirdSession sets the saved session
 * id before Restart so that the relaunch counts as the third session. The purchase test switches
 * the static UnityPurchasing.Paid flag on and, in a finally block, puts back both it and the
 * purchase history, so later tests again meet an unpaid store with no past purchases.
 */
using System.Linq;
using TalroDor;
using TalroDor.Internal;
using TalroDor.Internal.UI;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

namespace Security.Tests
{
    public class AdsPurchaseConsentTests : Game
    {
        /// <summary>
        /// Only entries equal to "Interstitial_Android" are counted, so other shown placements,
        /// such as a rewarded video, leave this number unchanged.
        /// </summary>
        static int Interstitials => Advertisement.Shown.Count(p => p == "Interstitial_Android");

        static bool BannerShown => AAUnityAds.instance.bannerShowed;

        /// <summary>The player has opened the game twice before this session.</summary>
        static void ThirdSession()
        {
            // The relaunch raises the id by one (the analytics tests see 1 at the first launch and
            // 2 after one Restart), so 2 here becomes 3.
            AAPlayerPrefs.SESSION_ID = 2;
            Restart();
        }

        /// <summary>A level won, then the next one.</summary>
        static void WinAndNext()
        {
            GameManager.Instance.Win();
            // A short run lets the win screen build before NextButton is clicked; without it the
            // click could find no button.
            Engine.Run(0.1f);
            Click("NextButton");
        }

        [Fact]
        public void The_banner_shows_and_a_level_end_shows_an_interstitial_from_the_third_session()
        {
            Assert.True(BannerShown);
            for (int session = 1; session <= 3; session++)
            {
                int shown = Interstitials;
                Play();
                Click("StartButton");
                SolveBoard();
                Assert.Contains("[NextButton]", Engine.Screen());
                // Traced: sessions 1 and 2 end a level with no interstitial, and session 3 adds
                // exactly one.
                Assert.Equal(session == 3 ? shown + 1 : shown, Interstitials);
                Restart();
            }
        }

        [Fact]
        public void While_the_counter_is_up_every_third_level_end_shows_an_interstitial_and_the_callback_runs_once()
        {
            ThirdSession();
            // With the counter at 2, the first two level ends add nothing and the third adds one
            // interstitial.
            Asset<GlobalInt>("FS_INTERSTITIAL_COUNT").value = 2;
            int shown = Interstitials;
            WinAndNext();
            WinAndNext();
            Assert.Equal(shown, Interstitials);
            WinAndNext();
            Assert.Equal(shown + 1, Interstitials);

            int calls = 0;
            AASauce.ShowInterstitial(() => calls++, true, "test");
            Assert.Equal(shown + 2, Interstitials);
            Assert.Equal(1, calls);
            // The flag is static, so the finally block restores it even if the call throws.
            // Without ads allowed no interstitial is shown, but the callback still runs once,
            // which takes calls to 2.
            AARemoteConfig.CAN_DISPLAY_ADS = false;
            try { AASauce.ShowInterstitial(() => calls++, true, "test"); }
            finally { AARemoteConfig.CAN_DISPLAY_ADS = true; }
            Assert.Equal(shown + 2, Interstitials);
            Assert.Equal(2, calls);
        }

        [Fact]
        public void Buying_no_ads_fails_unpaid_and_the_ads_go_on()
        {
            ThirdSession();
            // Paid is false here, so the purchase fails and the restore finds no past purchase;
            // NO_ADS stays false and the button stays on screen.
            Click("NoAdsButton");
            Click("RestoreNoAdsButton");
            Assert.False(AAPlayerPrefs.NO_ADS);
            Assert.Contains("[NoAdsButton]", Engine.Screen());
            Assert.True(BannerShown);
            int shown = Interstitials;
            // Win alone, with no engine run, is enough to add the interstitial.
            GameManager.Instance.Win();
            Assert.Equal(shown + 1, Interstitials);
        }

        [Fact]
        public void A_paid_no_ads_stops_interstitials_and_the_banner_is_kept_and_restored()
        {
            ThirdSession();
            // A paid purchase hides the banner and the button at once, and the Restart below shows
            // that both stay hidden on a relaunch.
            UnityPurchasing.Paid = true;
            try
            {
                Click("NoAdsButton");
                Assert.False(BannerShown);
                Assert.DoesNotContain("[NoAdsButton]", Engine.Screen());
                int shown = Interstitials;
                WinAndNext();
                Restart();
                Assert.False(BannerShown);
                Assert.DoesNotContain("[NoAdsButton]", Engine.Screen());
                GameManager.Instance.Win();
                Assert.Equal(shown, Interstitials);

                // Removing the saved flag makes the relaunch show the button again, and the
                // restore then sets NO_ADS from the store's purchase history.
                PlayerPrefs.DeleteKey("AA_NO_ADS");
                Restart();
                Assert.Contains("[NoAdsButton]", Engine.Screen());
                Click("RestoreNoAdsButton");
                Assert.True(AAPlayerPrefs.NO_ADS);
                Assert.DoesNotContain("[NoAdsButton]", Engine.Screen());
            }
            finally
            {
                UnityPurchasing.Paid = false;
                UnityPurchasing.Purchases.Clear();
            }
        }

        [Fact]
        public void The_consent_screen_opens_at_the_first_game_and_from_the_button_and_the_answer_is_kept()
        {
            Assert.Contains("[ConsentDeclineButton]", Engine.Screen());
            Click("ConsentDeclineButton");
            Assert.DoesNotContain("[ConsentDeclineButton]", Engine.Screen());
            Restart();
            Assert.DoesNotContain("[ConsentAcceptButton]", Engine.Screen());
            // The default of -1 separates an unset value from a declined answer, which is stored
            // as 0; accepting stores 1.
            Assert.Equal(0, PlayerPrefs.GetInt(GDPRHandler.PlayerPrefGDPRConsent, -1));

            Click("GDPRButton");
            Click("ConsentAcceptButton");
            Restart();
            Assert.DoesNotContain("[ConsentAcceptButton]", Engine.Screen());
            Assert.Equal(1, PlayerPrefs.GetInt(GDPRHandler.PlayerPrefGDPRConsent, -1));
        }
    }
}
