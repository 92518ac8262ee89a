/*
 * Runs the core level loop of the booted game: loading, start, win, loss with its continue screen,
 * revive, retry and the board colours. Wins are forced with GameManager.Win and losses by raising
 * the onGameWinLose event asset with false. The tests then run 0.1 s of engine time so the panels
 * can react before Shown reads them. Tests that need a different boot quit and boot again by hand,
 * changing assets between Boot and the loading wait.
 */
using TalroDor;
using TalroDor.FillShikaku;
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class GameFlowTests : Game
    {
        /// <summary>
        /// A panel counts as shown when its CanvasGroup alpha is above zero.
        /// </summary>
        static bool Shown(string name) => GameObject.Find(name).GetComponent<CanvasGroup>().alpha > 0;

        [Fact]
        public void The_loading_page_fills_its_bar_then_the_game_is_loaded()
        {
            // Drops the boot done by the base constructor so the loading page can be watched from
            // its start.
            Engine.Quit();
            Host.Program.Boot();
            var bar = GameObject.Find("LoadingBar").GetComponent<Image>();
            Assert.Equal(0f, bar.fillAmount);
            Assert.Null(Object.FindObjectOfType<Board>());

            Engine.Run(2f);
            // After 2 of the 3.2 s, the bar is partly filled and there is still no board.
            Assert.InRange(bar.fillAmount, 0.1f, 0.99f);
            Assert.Null(Object.FindObjectOfType<Board>());

            // The remaining 1.2 s finishes loading: the board appears and the loading bar is gone.
            Engine.Run(LoadingSeconds - 2f);
            Assert.NotNull(Object.FindObjectOfType<Board>());
            Assert.Null(GameObject.Find("LoadingBar"));
            Assert.Equal("Level 1", Text("LevelText"));
            Assert.Equal("1", Text("LevelNumber"));
        }

        [Fact]
        public void The_start_button_starts_the_game()
        {
            Assert.False(Asset<GlobalBool>("gameIsStarted").value);
            Assert.Contains("[StartButton]", Engine.Screen());

            Click("StartButton");
            Assert.True(Asset<GlobalBool>("gameIsStarted").value);
            Assert.True(GameManager.Instance.gameHasStarted);
            Assert.DoesNotContain("StartButton", Engine.Screen());
        }

        [Fact]
        public void Without_the_start_button_a_touch_starts_the_game()
        {
            Engine.Quit();
            Host.Program.Boot();
            // The flag is turned off after Boot but before the loading time runs, so the game
            // scene is built without the start button.
            Asset<GlobalBool>("useButtonToStart").value = false;
            Engine.Run(LoadingSeconds);
            Assert.DoesNotContain("StartButton", Engine.Screen());

            Play();
            // A tap at 0 0 starts the game instead of the button.
            Host.Program.Execute("tap 0 0");
            Assert.True(GameManager.Instance.gameHasStarted);
        }

        [Fact]
        public void A_win_shows_only_the_success_panel_and_next_plays_the_next_level()
        {
            Click("StartButton");
            GameManager.Instance.Win();
            Engine.Run(0.1f);
            Assert.True(Shown("PanelSuccess"));
            Assert.False(Shown("PanelGameOver"));
            Assert.False(Shown("ContinueScreen"));
            // A win ends play, so gameHasStarted is false again.
            Assert.False(GameManager.Instance.gameHasStarted);

            // A second Win while the success panel is shown still leads only to level 2, not 3.
            GameManager.Instance.Win();
            Click("NextButton");
            Assert.Equal("Level 2", Text("LevelText"));
            Assert.Equal("2", Text("LevelNumber"));
            Assert.False(Shown("PanelSuccess"));
        }

        [Fact]
        public void A_loss_offers_to_continue_then_game_over_and_retry_plays_the_same_level()
        {
            Click("StartButton");
            // Raising the event with false reports a loss.
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Assert.True(Shown("ContinueScreen"));
            Assert.False(Shown("PanelGameOver"));

            Click("ContinueSkipButton");
            Assert.False(Shown("ContinueScreen"));
            Assert.True(Shown("PanelGameOver"));
            Assert.False(Shown("PanelSuccess"));
            Assert.Contains("text GameOverBannerText: \"Level failed\"", Engine.Screen());

            // Retry replays the same level, level 1.
            Click("RetryButton");
            Assert.Equal("Level 1", Text("LevelText"));
            Assert.False(Shown("PanelGameOver"));
        }

        [Fact]
        public void The_continue_countdown_ends_in_game_over_and_skip_plays_the_same_level()
        {
            // The loss is raised without clicking Start first.
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(ContinueScreenSeconds());
            Assert.False(Shown("ContinueScreen"));
            Assert.True(Shown("PanelGameOver"));

            // The skip button on the game over panel also stays on level 1.
            Click("SkipButton");
            Assert.Equal("Level 1", Text("LevelText"));
        }

        [Fact]
        public void A_rewarded_video_revives_once_then_a_loss_is_game_over()
        {
            Click("StartButton");
            // Counts the ads shown so far, so the revive must add exactly one.
            int shown = UnityEngine.Advertisements.Advertisement.Shown.Count;
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Click("ReviveButton");
            Assert.Equal(shown + 1, UnityEngine.Advertisements.Advertisement.Shown.Count);
            Assert.False(Shown("ContinueScreen"));
            Assert.False(Shown("PanelGameOver"));
            Assert.True(GameManager.Instance.gameHasStarted);

            // A second loss skips the continue screen and goes straight to game over, so there is
            // one revive.
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Assert.False(Shown("ContinueScreen"));
            Assert.True(Shown("PanelGameOver"));
        }

        /// <summary>
        /// The countdown length is read from the screen's component; the extra 0.1 s makes sure it
        /// has run out.
        /// </summary>
        static float ContinueScreenSeconds() => Object.FindObjectOfType<ContinueScreen>().countdownDuration + 0.1f;

        [Fact]
        public void The_board_takes_its_colours_from_the_level_palette()
        {
            var palette = ((TalroDor.FillShikaku.ColorManager) GameManager.Instance.colorManager).colorLevelDictionary[1];
            foreach (var cell in Object.FindObjectsOfType<Cell>())
                if (cell.number == 0)
                    Assert.Equal(palette.boxBlock, cell.cellRenderer.color);
        }
    }
}
