/*
 * Drives the running game through the inherited Game helpers to check the hint button, the hint
 * count kept under the HintAmount preference, and the solver that picks each hinted zone.
 * PlayWithHints writes the count before Restart so the rebooted game reads it, then opens a level.
 * The cases then read the SelectionText zone counter, the on-screen text and the stored preference
 * to see what each hint changed.
 */
using System.Threading.Tasks;
using TalroDor.FillShikaku;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class HintTests : Game
    {
        static void PlayWithHints(int hints)
        {
            // Set before Restart so the new session loads this count; the first case shows the
            // value outlives a restart.
            PlayerPrefs.SetInt("HintAmount", hints);
            Restart();
            Click("PlayButton");
            Click("StartButton");
        }

        [Fact]
        public void A_hint_makes_one_zone_of_the_solution_the_count_left_is_kept_and_with_none_left_the_button_stays_hidden()
        {
            PlayWithHints(2);
            Click("HintButton");
            // One hint lays one correct zone: the counter goes from 0/8 to 1/8 and the count from
            // 2 to 1.
            Assert.Equal("1/8", Text("SelectionText"));
            Assert.Equal("1", Text("HintAmount"));
            Assert.Contains("+1 Hint", Engine.Screen());

            // After a restart the remaining count of 1 is read back, so a spent hint is saved.
            Restart();
            Assert.Equal(1, ButtonHint.instance.HintAmount);

            PlayWithHints(0);
            // With zero hints the button is absent from the screen, a click on it reports failure,
            // and the stored count stays 0.
            Assert.DoesNotContain("[HintButton]", Engine.Screen());
            Assert.False(Engine.Click("HintButton"));
            Assert.Equal(0, PlayerPrefs.GetInt("HintAmount"));
        }

        [Fact]
        public void Hints_alone_finish_the_board_one_new_zone_each_even_with_the_clue_1_at_the_origin()
        {
            // Level 1 has the clue 1 in its corner cell, the case the name singles out.
            Assert.Equal(1, Grid()[0, 0]);
            PlayWithHints(8);
            for (int i = 1; i <= 8; i++)
            {
                Click("HintButton");
                // The eighth hint finishes the board, so the counter is read only after the first
                // seven.
                if (i < 8)
                    Assert.Equal($"{i}/8", Text("SelectionText"));
            }
            Assert.Contains("Level complete!", Engine.Screen());
        }

        [Fact]
        public void Hints_pass_over_rectangles_misplaced_zones_hold_then_release_the_zones_in_the_way_and_finish_the_board()
        {
            // Level index 4 is chosen, and the two drags lay zones the hints have to step over or
            // undo.
            TalroDor.Internal.Settings.CurrentLevel.instance.currentLevel = 4;
            PlayWithHints(8);
            Drag(3, 2, 3, 0);
            Drag(2, 0, 2, 3);
            for (int i = 1; i <= 5; i++)
                Click("HintButton");
            // With the two dragged zones on the board, five hints bring the counter to 7/8, and
            // three more hints still complete the level.
            Assert.Equal("7/8", Text("SelectionText"));

            for (int i = 6; i <= 8; i++)
                Click("HintButton");
            Assert.Contains("Level complete!", Engine.Screen());
        }

        [Fact]
        public void The_solver_returns_null_for_a_board_forced_placements_cannot_finish()
        {
            // Two 2 clues on a diagonal of a 2x2 board can be joined by rows or by columns, so no
            // placement is forced and Solve gives null.
            var ambiguous = new SolverBoard { grid = new[]
            {
                new[] { Square.NewGiven(2), Square.NewBlank() },
                new[] { Square.NewBlank(), Square.NewGiven(2) },
            } };
            Assert.Null(SolverBoard.Solve(ambiguous));

            // One row of two 1 clues, the first at the origin; it runs on a worker task with a 5 s
            // wait so a solver that never returns fails the assertion instead of blocking the run.
            var oneAtOrigin = new SolverBoard { grid = new[] { new[] { Square.NewGiven(1), Square.NewGiven(1) } } };
            var solve = Task.Run(() => SolverBoard.Solve(oneAtOrigin));
            Assert.True(solve.Wait(5000), "the solver never returned");
            Assert.NotNull(solve.Result);
        }
    }
}
