/*
 * Solves a rectangle-partition puzzle held in a jagged grid of squares, where each given square
 * carries an area and is placed in a rectangle of that area that holds no other given. Solve first
 * records on every square each in-bounds rectangle a given could span. It then repeatedly drops
 * candidates that overlap finalized rectangles and finalizes any square left with a single
 * candidate, until a pass changes nothing. Iter, IterWhere and IterIn are the shared row-major
 * walkers, and each stops as soon as a callback returns false. The text drawing is returned only
 * when every square was finalized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    public class SolverBoard
    {
        private static Vector2Int ORIGIN = new Vector2Int(0, 0);

        /// <summary>
        /// Rows are indexed by y, then columns by x; Width reads only row 0, so rows are expected
        /// to be equal in length and an empty grid makes Width throw.
        /// </summary>
        public Square[][] grid;

        public int Height()
        {
            return grid.Length;
        }

        public int Width()
        {
            return grid[0].Length;
        }

        public Vector2Int Size()
        {
            return new Vector2Int(Width(), Height());
        }

        public Square Get(Vector2Int pos)
        {
            return grid[pos.y][pos.x];
        }

        public void Set(Vector2Int pos, Square sq)
        {
            grid[pos.y][pos.x] = sq;
        }

        // Returns: the drawn solution, or null if the board
        // could not be solved by forced placements alone.
        public static string Solve(SolverBoard board)
        {
            // Counts every square, given or blank, so a solution must finalize all of them and
            // leave no square outside a rectangle.
            var totalCovered = 0;
            var countFinalized = 0;
            var remaining = 0;

            board.Iter((sq, pos) => {
                totalCovered++;
                return true;
            });

            // collect every rectangle a given square could span
            board.IterWhere(sq => sq.IsGiven(), (giv, pos) => {
                foreach (var factor in Factor(giv.Area)) {
                    // Factor puts the smaller side first, so the transpose adds the other
                    // orientation; for square sizes both are equal and AddPossible drops the
                    // duplicate.
                    foreach (var size in new[] { factor, Transpose(factor) }) {
                        // dx and dy shift the rectangle so the given lands on each of its cells in
                        // turn, e.g. a given at (2,1) with size (2,1) yields a=(2,1), b=(3,1) for
                        // dx=0 and a=(1,1), b=(2,1) for dx=1; placements leaving the board are
                        // skipped.
                        for (var dy = 0; dy < size.y; dy++) {
                            for (var dx = 0; dx < size.x; dx++) {
                                var a = new Vector2Int(pos.x - dx, pos.y - dy);
                                var b = a + size - Vector2Int.one;
                                if (a.x < 0 || a.y < 0 || b.x >= board.Width() || b.y >= board.Height()) continue;

                                var r = new SolverRect { A = a, B = b, Given = pos };

                                // a rectangle may hold only its own given
                                if (!board.IterIn(a, b, (potential, position) => position == pos || !potential.IsGiven())) continue;

                                // Every covered square records the rectangle, so a blank square
                                // collects candidates from all givens that can reach it.
                                board.IterIn(a, b, (potential, position) => {
                                    potential.AddPossible(r);
                                    return true;
                                });
                            }
                        }
                    }
                }

                return true;
            });

            while (true) {
                var before = countFinalized;

                // drop candidates that overlap finalized rectangles
                board.IterWhere(sq => sq.IsNotFinal(), (sq, pos) => {
                    sq.Possible.RemoveAll(r => board.Collides(r));
                    return true;
                });

                // a square with a single candidate left is forced
                board.IterWhere(sq => sq.IsNotFinal() && sq.Possible.Count == 1, (sq, pos) => {
                    // Finalizations earlier in this pass may now overlap the lone candidate; it is
                    // then left for the next pass to prune.
                    if (!board.Collides(sq.Possible[0])) {
                        countFinalized += board.Finalize(sq.Possible[0]);
                    }
                    return true;
                });

                // Stops at a fixed point; squares left with zero or several candidates stay
                // unfinalized, and Solve returns null.
                if (countFinalized == before) {
                    // no change
                    break;
                }
            }

            remaining = totalCovered - countFinalized;

            return remaining == 0 ? board.String() : null;
        }


        private bool Iter(Func<Square, Vector2Int, bool> callback) {
            for (var y = 0; y < Height(); y++) {
                for (var x = 0; x < Width(); x++) {
                    if (!callback(Get(new Vector2Int(x, y)), new Vector2Int(x, y))) return false;
                }
            }

            return true;
        }

        // This function applies the callback to every `Square`
        // in the board that satisfies `predicate`.
        //
        // Returns: false if the callback stopped the iteration
        private bool IterWhere(Predicate<Square> predicate, Func<Square, Vector2Int, bool> callback)
        {
            // Squares failing the predicate count as a continue, so only the callback can stop the
            // walk.
            return Iter((sq, xy) => !predicate(sq) || callback(sq, xy));
        }

        /// <summary>
        /// Walks the inclusive box from a to b row by row, with no bounds check, so callers pass
        /// in-board corners.
        /// </summary>
        private bool IterIn(Vector2Int a, Vector2Int b, Func<Square, Vector2Int, bool> callback) {
            for (var y = a.y; y <= b.y; y++) {
                for (var x = a.x; x <= b.x; x++) {
                    if (!callback(Get(new Vector2Int(x, y)), new Vector2Int(x, y))) return false;
                }
            }

            return true;
        }
        
        // Preprocess the given dimension `x` into all
        // of its possible factorizations.
        //
        // e.g.
        // 12 -> [(1, 12), (2, 6), (3, 4)]
        // 10 -> [(1, 10), (2, 5)]
        // 132 -> [(1, 132), (2, 66), (3, 44), (4, 33), (6, 22), (11, 12)]
        private static List<Vector2Int> Factor(int x) {
            // Divisors are tried only up to the square root, each paired with x / i, so the first
            // component is never larger than the second.
            var max = (int) Mathf.Sqrt(x);
            var res = new List<Vector2Int>();
            for (var i = 1; i <= max; i++) {
                var d = x / i;
                // Integer division exposes non-divisors, e.g. x=10, i=3 gives d=3, and 9 differs
                // from 10.
                if (d * i != x) continue;

                res.Add(new Vector2Int(i, d));
            }

            return res;
        }

        // Returns the transpose of the given Vector2
        private static Vector2Int Transpose(Vector2Int vec) {
            return new Vector2Int(vec.y, vec.x);
        }

        private bool Contains(SolverRect r) {
            var found = this.Get(r.Given).Final;
            if (r.Given != found.Given) return false;

            if (r.Size() != found.Size()) return false;

            return true;
        }

        private bool Collides(SolverRect r) {
            // True when some square inside r is finalized into a different rectangle; squares
            // outside r, unfinalized squares and squares already holding r do not count.
            return !this.Iter((sq, xy) => !In(xy, r.A, r.B) || sq.IsNotFinal() || sq.Final.Equals(r));
        }

        private static bool In(Vector2Int v, Vector2Int lo, Vector2Int hi) {
            return lo.x <= v.x && v.x <= hi.x &&
                   lo.y <= v.y && v.y <= hi.y;
        }

        /// <summary>
        /// Writes r into every covered square and returns the number of squares written, e.g. 6 for
        /// a 2x3 rectangle, which Solve adds to its finalized total.
        /// </summary>
        private int Finalize(SolverRect r) {
            var count = 0;

            void Do(SolverRect r) {
                this.IterIn(r.A, r.B, (sq, xy) => {
                    sq.Final = r;
                    sq.HasFinal = true;
                    count++;
                    return true;
                });
            }

            Do(r);

            return count;
        }

        public int[][] GetGridSolution() {
            var res = new int[this.Height()][];

            for (var y = 0; y < this.Height(); y++) {
                res[y] = new int[this.Width()];
            }

            var count = 0;

            for (var y = 0; y < this.Height(); y++) {
                for (var x = 0; x < this.Width(); x++) {
                    var sq = Get(new Vector2Int(x, y));
                    // Each rectangle is painted once, from its given, with numbers 1, 2, ... in
                    // row-major order of the givens; cells outside any finalized rectangle keep 0.
                    if (!sq.IsGiven() || !sq.IsFinal()) continue;

                    var index = ++count;

                    this.IterIn(sq.Final.A, sq.Final.B, (square, pos) => {
                        res[pos.y][pos.x] = index;
                        return true;
                    });
                }
            }

            return res;
        }

        /// <summary>
        /// One text row per grid row, showing each given's area and 0 for blanks.
        /// </summary>
        public string StringGiven() {
            var s = "";
            for (var y = 0; y < Height(); y++) {
                for (var x = 0; x < Width(); x++) {
                    var sq = Get(new Vector2Int(x, y));
                    s += sq.IsGiven() ? sq.Area : 0;
                }

                s += "\n";
            }

            return s;
        }

        public string String() {
            var s = "";
            for (var y = 0; y < Height(); y++) {
                for (var x = 0; x < Width(); x++) {
                    var sq = Get(new Vector2Int(x, y));
                    // Unfinalized blank squares print a space; an unfinalized given falls through
                    // and still prints its area in every branch below.
                    if (sq.IsAny()) {
                        s += " ";
                        continue;
                    }

                    // Names stand as written: top marks the rectangle's B.y row and bottom its A.y
                    // row, and a one-row rectangle is both.
                    var top = sq.Final!.B.y == y;
                    var bottom = sq.Final!.A.y == y;

                    if (top && bottom) {
                        s = x switch {
                            _ when sq.IsGiven() => s + $"{sq.Area}",
                            _ when sq.Final.Given.x == x && sq.Final.Given.y == y => s + "+",
                            _ when sq.Final.Given.x == x => s + "<",
                            _ when sq.Final.Given.x == sq.Final.B.x && sq.Final.Given.y == y => s + ">",
                            _ => s + "-"
                        };
                    }
                    else if (top) {
                        // On the B.y edge row, the given's column shows v and the other cells show
                        // -.
                        s = x switch {
                            _ when sq.IsGiven() => s + $"{sq.Area}",
                            _ when sq.Final.Given.x == x => s + "v",
                            _ => s + "-"
                        };
                    }
                    else if (bottom) {
                        // On the A.y edge row, the given's column shows ^ and the other cells show
                        // -.
                        s = x switch {
                            _ when sq.IsGiven() => s + $"{sq.Area}",
                            _ when sq.Final.Given.x == x => s + "^",
                            _ => s + "-"
                        };
                    }
                    else {
                        // Interior rows stay blank apart from a given's area.
                        s = x switch {
                            _ when sq.IsGiven() => s + $"{sq.Area}",
                            _ => s + " "
                        };
                    }
                }

                s += "\n";
            }

            return s;
        }
    }

    public struct SolverRect
    {
        public Vector2Int A; // inclusive
        public Vector2Int B; // inclusive
        public Vector2Int Given; // given square exists in this range

        public Vector2Int Size()
        {
            // Corners are inclusive, so A=(1,1), B=(2,3) gives size (2,3).
            return new Vector2Int(B.x - A.x + 1, B.y - A.y + 1);
        }

        public int Height()
        {
            return B.y - A.y + 1;
        }
        public int Width()
        {
            return B.x - A.x + 1;
        }

        public override bool Equals(object obj)
        {
            return obj is SolverRect rectangle && Equals(rectangle);
        }
        /// <summary>
        /// All three fields must match, so rectangles with the same corners but different givens
        /// count as different candidates.
        /// </summary>
        public bool Equals(SolverRect other)
        {
            return A == other.A && B == other.B && Given == other.Given;
        }
    }

    public class Square
    {
        /// <summary>
        /// Zero marks a blank square; any other value makes it a given.
        /// </summary>
        public int Area;

        public SolverRect Final; // rectangle this square belongs to

        /// <summary>
        /// Final is a struct and has no null, so this flag is the only record of whether Final was
        /// written.
        /// </summary>
        public bool HasFinal; // set once Final is written

        public List<SolverRect> Possible; // possible candidates

        public static Square NewBlank() => new Square() {Possible = new List<SolverRect>()};

        public static Square NewGiven(int areaP) => new Square() {Area = areaP, Possible = new List<SolverRect>()};

        public override string ToString() {
            return $"Square: area = {Area}, possible.Count = {Possible.Count}, final = {Final.ToString()}";
        }

        public bool AddPossible(SolverRect r) {
            // Returns false and adds nothing when an equal rectangle is already listed, so no
            // candidate appears twice.
            if (Possible.Any(x => x.Equals(r))) return false;

            Possible.Add(r);

            return true;
        }

        /// <summary>
        /// Unset until a rectangle is finalized on this square, the one at the origin included.
        /// </summary>
        public bool IsNotFinal() => !HasFinal;

        public bool IsFinal() => !this.IsNotFinal();

        /// <summary>
        /// True for a blank square not yet covered by a finalized rectangle.
        /// </summary>
        public bool IsAny() => this.IsNotFinal() && !this.IsGiven();

        public bool IsGiven() => this.Area != 0;

        public bool IsUnsolvedGiven() => this.IsNotFinal() && this.IsGiven();
    }
}
