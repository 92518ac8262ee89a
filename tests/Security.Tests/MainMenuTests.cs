/*
 * Exercises the main menu: its tab pages and swipe snapping, play and home navigation, the
 * level-select buttons, the daily tab's hand and the big text banner. The cases act through the
 * Game helpers and read the screen dump, where a selected tab prints as "toggle Name on" and a
 * clickable button as its name in brackets. Tween is the run time that lets a page move finish
 * before it is read.
 */
using System.Linq;
using TalroDor;
using TalroDor.Common;
using TalroDor.FillShikaku;
using TalroDor.Internal.Settings;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Security.Tests
{
    public class MainMenuTests : Game
    {
        const float Tween = 0.4f;

        [Fact]
        public void The_game_opens_on_the_home_tab_and_a_tab_or_a_swipe_selects_its_page()
        {
            Assert.Contains("toggle HomeTab on", Engine.Screen());
            Assert.Contains("[PlayButton]", Engine.Screen());

            Click("DailyTab");
            Engine.Run(Tween);
            Assert.Contains("toggle DailyTab on", Engine.Screen());
            Assert.DoesNotContain("[PlayButton]", Engine.Screen());

            // Moving the scroll to two thirds selects the leaderboard page and turns its tab on
            // without a click.
            Object.FindObjectOfType<RestrictedSnappedScrollRect>().normalizedPosition = new Vector2(2f / 3f, 0);
            Assert.Contains("toggle LeaderboardTab on", Engine.Screen());

            // Index 99 is past the last page; after selecting it the level button text is still on
            // screen.
            Object.FindObjectOfType<MultiTabCanvas>().SelectIndex(99, false);
            Assert.Contains("LevelButtonText", Engine.Screen());
        }

        [Fact]
        public void A_page_other_than_the_first_stays_in_view_when_the_menu_shows_again_at_another_width()
        {
            var pages = (RectTransform) GameObject.Find("Pages").transform;
            // At width 1080 the second page sits at x = -1080; once the width is 1200 and the menu
            // shows again it moves to -1200, and the daily tab stays selected.
            pages.sizeDelta = new Vector2(1080, 1920);
            MainMenu.instance.Hide();
            MainMenu.instance.Show();
            Click("DailyTab");
            Engine.Run(Tween);
            Assert.Equal(-1080, pages.anchoredPosition.x);

            pages.sizeDelta = new Vector2(1200, 1920);
            MainMenu.instance.Hide();
            MainMenu.instance.Show();
            Assert.Equal(-1200, pages.anchoredPosition.x);
            Assert.Contains("toggle DailyTab on", Engine.Screen());
        }

        [Fact]
        public void A_single_page_is_selected_by_any_swipe()
        {
            // A one-page menu built by hand and kept inactive while its private fields are set, so
            // enabling it runs its setup with them.
            var go = new GameObject("OnePage", typeof(RectTransform));
            go.SetActive(false);
            var tabs = go.AddComponent<MultiTabCanvas>();
            var scroll = go.AddComponent<RestrictedSnappedScrollRect>();
            scroll.content = (RectTransform) go.transform;
            var page = new GameObject("Page", typeof(RectTransform)).AddComponent<Page>();
            page.rectTransform = (RectTransform) page.transform;
            page.onPageSelected = new UnityEvent();
            int selected = 0;
            page.onPageSelected.AddListener(() => selected++);
            Engine.SetField(tabs, "pagesContainer", scroll.content);
            Engine.SetField(tabs, "scrollRect", scroll);
            Engine.SetField(tabs, "defaultPage", 1);
            tabs.pages = new[] { page };
            go.SetActive(true);
            Engine.Frame();
            // The page is selected once on the first frame, and a swipe to 0.7 selects it again.
            Assert.Equal(1, selected);

            scroll.normalizedPosition = new Vector2(0.7f, 0);
            Assert.Equal(2, selected);
        }

        [Fact]
        public void Play_starts_the_level_and_home_brings_the_menu_back()
        {
            // Level 2 is set before Play; Home brings back the menu, whose play label still reads
            // Level 2.
            GameManager.Instance.LevelManager.SetLevel(2);
            Click("PlayButton");
            Assert.False(MainMenu.instance.Active);
            Assert.Equal("Level 2", Text("LevelText"));
            Assert.Contains("[StartButton]", Engine.Screen());

            Click("HomeButton");
            Assert.True(MainMenu.instance.Active);
            Assert.Equal("Level 2", Text("PlayLevel"));
        }

        [Fact]
        public void Drags_over_the_open_menu_leave_the_board_and_the_level_reached_alone()
        {
            // Drags made while the menu is open count no zone and leave the level reached at 0.
            SolveBoard();
            Assert.Equal("0/8", Text("SelectionText"));
            Assert.Equal(0, CurrentLevel.instance.currentLevel);
        }

        [Fact]
        public void The_daily_tab_hand_shows_until_the_tab_is_clicked_once()
        {
            Assert.Contains("DailyHand", Engine.Screen());
            Click("DailyTab");
            // The hand goes with the first click of the daily tab and stays gone after a restart,
            // so that click is saved.
            Assert.DoesNotContain("DailyHand", Engine.Screen());

            Restart();
            Assert.DoesNotContain("DailyHand", Engine.Screen());
        }

        [Fact]
        public void A_level_button_plays_the_level_its_label_shows()
        {
            GameManager.Instance.LevelManager.SetLevel(3);
            Click("LevelsButton");
            Engine.Run(Tween);
            var buttons = Object.FindObjectsOfType<LevelBTN>();
            // Each level button's label matches its level; the first clone opens level 1, and the
            // click given 5 opens level 5.
            Assert.All(buttons, b => Assert.Equal(b.level.ToString(), b.btnText.text));

            Click("LevelButton(Clone)");
            Assert.Equal("Level 1", Text("LevelText"));
            Assert.False(MainMenu.instance.Active);

            Click("HomeButton");
            Click("LevelsButton");
            Engine.Run(Tween);
            Assert.True(Engine.Click("LevelButton(Clone)", 5));
            Engine.Run(0.1f);
            Assert.Equal("Level 5", Text("LevelText"));
        }

        [Fact]
        public void A_big_text_shows_in_its_colour_then_hides_and_calls_back()
        {
            bool done = false;
            // After 0.5 s the text shows in green; 2 s later it is gone and the callback has run.
            UITextBigEvent.instance.Show("+1 Hint", Color.green, () => done = true);
            Engine.Run(0.5f);
            Assert.Contains("text BigTextText: \"+1 Hint\"", Engine.Screen());
            Assert.Equal(Color.green, UITextBigEvent.instance.text.color);

            Engine.Run(2f);
            Assert.DoesNotContain("+1 Hint", Engine.Screen());
            Assert.True(done);
        }
    }
}
