/*
 * Plays level 1 through the Game helpers to check drag selection, zone correctness, the zone
 * counter and the win flow. Solve(Grid()) gives the eight drags of the solution, each a pair of
 * corner cells. CellAt(x, y) returns the cell at those board coordinates, and its ZoneCells and
 * IsCorrect show how a drag was taken.
 */
using System.Linq;
using TalroDor;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class PlayLevelTests : Game
    {
        [Fact]
        public void Solving_the_level_wins_and_shows_the_next_level()
        {
            Play();
            Assert.Equal("Level 1", Text("LevelText"));
            Assert.Equal("0/8", Text("SelectionText"));
            var drags = Solve(Grid());
            Assert.Equal(8, drags.Count);

            for (int i = 0; i < drags.Count; i++)
            {
                var (x0, y0, x1, y1) = drags[i];
                Drag(x0, y0, x1, y1);
                // The last drag wins the level, so the counter and the label are read only before
                // it.
                if (i < drags.Count - 1)
                {
                    Assert.Equal($"{i + 1}/8", Text("SelectionText"));
                    Assert.Equal("Level 1", Text("LevelText"));
                }
            }

            Assert.Contains("text SuccessBannerText: \"Level complete!\"", Engine.Screen());
            Click("NextButton");
            Assert.Equal("Level 2", Text("LevelText"));
            Assert.Equal("0/8", Text("SelectionText"));
            // Level 2 builds a board of 16 cells.
            Assert.Equal(16, UnityEngine.Object.FindObjectsOfType<TalroDor.FillShikaku.Cell>().Length);
            Assert.Contains("Level 2", Engine.Screen());
        }

        [Fact]
        public void A_drag_selects_the_rectangle_between_its_cells_in_every_direction()
        {
            Play();
            // From cell (1, 1) to each corner, the zone is every cell in the span between them: to
            // (3, 0) it covers x 1 to 3 and y 0 to 1, six cells. Cell positions are taken as board
            // coordinates.
            foreach (var (x1, y1) in new[] { (3, 3), (0, 3), (3, 0), (0, 0) })
            {
                Drag(1, 1, x1, y1);
                var zone = CellAt(1, 1).ZoneCells.Select(c => ((int) c.transform.position.x, (int) c.transform.position.y)).OrderBy(p => p);
                var expected = from x in Enumerable.Range(System.Math.Min(1, x1), System.Math.Abs(x1 - 1) + 1)
                               from y in Enumerable.Range(System.Math.Min(1, y1), System.Math.Abs(y1 - 1) + 1)
                               select (x, y);
                Assert.Equal(expected.OrderBy(p => p), zone);
                Assert.All(CellAt(1, 1).ZoneCells, c => Assert.True(c.SelectedAndLocked()));
            }
        }

        [Fact]
        public void A_correct_zone_stays_and_is_not_taken_by_another_drag()
        {
            Play();
            var drags = Solve(Grid());
            // The largest zone by width times height, so a later drag can overlap it.
            var big = drags.OrderByDescending(d => (System.Math.Abs(d.x1 - d.x0) + 1) * (System.Math.Abs(d.y1 - d.y0) + 1)).First();
            Drag(big.x0, big.y0, big.x1, big.y1);
            var zone = CellAt(big.x0, big.y0).ZoneCells.ToList();
            Assert.Equal("1/8", Text("SelectionText"));

            var other = drags.First(d => d != big);
            // Dragging from another zone's corner to the big zone's far corner overlaps it, yet
            // the big zone keeps its cells and stays correct, and the new zone takes none of them.
            Drag(other.x0, other.y0, big.x1, big.y1);

            Assert.Equal(zone, CellAt(big.x0, big.y0).ZoneCells);
            Assert.True(CellAt(big.x0, big.y0).IsCorrect());
            Assert.DoesNotContain(CellAt(other.x0, other.y0).ZoneCells, c => zone.Contains(c));
        }

        [Fact]
        public void A_zone_of_the_wrong_size_is_not_counted_and_is_released_by_the_next_drag()
        {
            Play();
            var drags = Solve(Grid());
            var (x0, y0, x1, y1) = drags.First(d => d.x0 != d.x1 || d.y0 != d.y1);
            // A one-cell drag on a zone of several cells has the wrong size and is not counted;
            // the next correct drag releases it.
            Drag(x0, y0, x0, y0);
            Assert.False(CellAt(x0, y0).IsCorrect());
            Assert.Equal("0/8", Text("SelectionText"));

            var next = drags.First(d => d.x0 != x0 || d.y0 != y0);
            Drag(next.x0, next.y0, next.x1, next.y1);
            Assert.Empty(CellAt(x0, y0).ZoneCells);
            Assert.Equal("1/8", Text("SelectionText"));
        }

        [Fact]
        public void The_level_reached_is_kept_after_a_restart_even_from_the_success_panel()
        {
            // The win is forced right after boot and the label still reads Level 1; after a
            // restart it reads Level 2, so the level reached was saved at the win.
            GameManager.Instance.Win();
            Engine.Run(0.1f);
            Assert.Equal("Level 1", Text("LevelText"));

            Restart();
            Assert.Equal("Level 2", Text("LevelText"));
        }
    }
}
