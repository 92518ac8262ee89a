/*
 * Holds triangulation output as lists of index triangles and quads, each carrying a Flipped flag.
 * A private counter walks indices around a ring of given length in either direction, wrapping at
 * the ends.
 */
using System.Collections.Generic;

namespace ExtendedPrimitives.Internal
{
    public class ConnectTriangulator
    {
        /// <summary>
        /// No initializer, so this is null until assigned.
        /// </summary>
        public List<ConnectTriangulator.Tris> ResultTris;

        public List<ConnectTriangulator.Quad> ResultQuads;

        public struct Tris
        {
            public Tris(int a, int b, int c, bool flipped)
            {
                A = a;
                B = b;
                C = c;
                Flipped = flipped;
            }

            public int A;

            public int B;

            public int C;

            public bool Flipped;
        }

        public struct Quad
        {
            public Quad(int a, int b, int c, int d, bool flipped)
            {
                A = a;
                B = b;
                C = c;
                D = d;
                Flipped = flipped;
            }

            public int A;

            public int B;

            public int C;

            public int D;

            public bool Flipped;
        }

        private struct IndexCounter
        {
            public IndexCounter(int length, int dir)
            {
                // Zeroes i and ni, so counting starts at index 0 with no steps taken.
                this = default(IndexCounter);
                Length = length;
                Dir = dir;
            }

            /// <summary>
            /// Every index of the ring has been passed: i counts the steps, ni is the index reached.
            /// </summary>
            public bool Completed
            {
                get
                {
                    return i >= Length;
                }
            }

            public void MoveNext()
            {
                i++;
                // Adding Length keeps the sum non-negative before the modulo. With Length 4 and
                // Dir -1, stepping from 0 gives (0 - 1 + 4) % 4 = 3 rather than -1. This wrap
                // holds for any Dir no smaller than -Length.
                ni = (ni + Dir + Length) % Length;
            }

            public int i;

            public int ni;

            public int Dir;

            public int Length;
        }
    }
}
