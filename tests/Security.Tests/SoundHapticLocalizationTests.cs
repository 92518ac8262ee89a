/*
 * Exercises button click sounds, the sound toggle, haptics and localized banner text by driving
 * the game with clicks and game time, then reading the screen dump, the vibration log or the sound
 * manager's return values. Restart reloads the game, so the tests that call it check which
 * settings survive a reload.
 */
using I2.Loc;
using MoreMountains.NiceVibrations;
using TalroDor;
using TalroDor.Internal;
using TalroDor.Internal.Localization;
using TalroDor.Internal.Sound;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class SoundHapticLocalizationTests : Game
    {
        /// <summary>
        /// Line the screen dump shows while the click clip is playing; its presence or absence is
        /// the test's only sign of the sound.
        /// </summary>
        const string ClickSound = "sound: SOUND_CLICK";

        [Fact]
        public void A_button_plays_its_click_sound_for_the_clip_length_and_still_does_its_job()
        {
            Click("StartButton");
            Assert.Contains(ClickSound, Engine.Screen());
            Assert.True(GameManager.Instance.gameHasStarted);

            // The test expects the click clip to be shorter than 0.2 seconds of game time, so its
            // line is gone after this run.
            Engine.Run(0.2f);
            Assert.DoesNotContain(ClickSound, Engine.Screen());

            SoundManager.PlayFX(SoundFX.SOUND_CLICK);
            // Stopping right after playing must clear the line at once, with no game time run in
            // between.
            SoundManager.StopFX(SoundFX.SOUND_CLICK);
            Assert.DoesNotContain(ClickSound, Engine.Screen());
            // An unknown sound name gives null instead of throwing.
            Assert.Null(SoundManager.PlayFX("NoSuchSound"));
        }

        [Fact]
        public void The_sound_toggle_silences_the_sounds_and_stays_off_after_a_restart()
        {
            Click("SoundButton");
            Assert.Contains("text SoundOff: \"Sound off\"", Engine.Screen());
            Click("StartButton");
            Assert.DoesNotContain(ClickSound, Engine.Screen());

            // The off state is still shown after the reload, so the toggle is stored outside the
            // scene.
            Restart();
            Assert.Contains("text SoundOff: \"Sound off\"", Engine.Screen());
            Click("SoundButton");
            Assert.DoesNotContain("Sound off", Engine.Screen());
            Assert.Contains(ClickSound, Engine.Screen());
        }

        [Fact]
        public void A_vibration_is_sent_only_while_the_saved_setting_enables_it()
        {
            // Earlier vibrations stay in the log, so the count taken here indexes the entry this
            // call adds.
            int played = MMVibrationManager.Played.Count;
            HapticHelper.Success();
            Assert.Equal(HapticTypes.Success, MMVibrationManager.Played[played]);

            Asset<GlobalPlayerPrefsBool>("vibrationEnabled").value = false;
            // The restart makes the haptic code read the saved value again; afterwards the log
            // must not grow.
            Restart();
            HapticHelper.HeavyImpact();
            Assert.Equal(played + 1, MMVibrationManager.Played.Count);
            Asset<GlobalPlayerPrefsBool>("vibrationEnabled").value = true;
            // Turns vibration back on and reloads, so later tests start with vibration enabled.
            Restart();
        }

        [Fact]
        public void A_text_shows_its_term_in_the_current_language_and_its_fallback_otherwise()
        {
            GameManager.Instance.Win();
            Engine.Run(0.1f);
            Assert.Contains("text SuccessBannerText: \"Level complete!\"", Engine.Screen());
            Assert.Null(AALocalizationManager.Translate("NoSuchTerm"));

            // French has no text for this term, so the banner shows the raw term key; the finally
            // block restores English even when an assertion fails.
            LocalizationManager.CurrentLanguage = "French";
            try
            {
                Restart();
                GameManager.Instance.Win();
                Engine.Run(0.1f);
                Assert.Contains("text SuccessBannerText: \"LevelEnd/Success\"", Engine.Screen());
            }
            finally
            {
                LocalizationManager.CurrentLanguage = "English";
            }
        }
    }
}
