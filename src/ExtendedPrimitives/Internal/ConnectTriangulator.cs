using System.Collections.Generic;

namespace ExtendedPrimitives.Internal
{
    // Token: 0x0200042B RID: 1067
    public class ConnectTriangulator
    {
        // Token: 0x04001459 RID: 5209
        public List<ConnectTriangulator.Tris> ResultTris;

        // Token: 0x0400145A RID: 5210
        public List<ConnectTriangulator.Quad> ResultQuads;

        // Token: 0x0200042C RID: 1068
        public struct Tris
        {
            // Token: 0x06001931 RID: 6449 RVA: 0x00D04860
            public Tris(int a, int b, int c, bool flipped)
            {
                // Corner indices are stored in the order given. Flipped is kept alongside them, so
                // the constructor never reorders corners to reverse the winding.
                A = a;
                B = b;
                C = c;
                Flipped = flipped;
            }

            // Token: 0x0400145B RID: 5211
            public int A;

            // Token: 0x0400145C RID: 5212
            public int B;

            // Token: 0x0400145D RID: 5213
            public int C;

            // Token: 0x0400145E RID: 5214
            public bool Flipped;
        }

        // Token: 0x0200042D RID: 1069
        public struct Quad
        {
            // Token: 0x06001932 RID: 6450 RVA: 0x00D04874
            public Quad(int a, int b, int c, int d, bool flipped)
            {
                // As with Tris, the four corners keep the caller's order, and Flipped only records
                // whether the winding is reversed.
                A = a;
                B = b;
                C = c;
                D = d;
                Flipped = flipped;
            }

            // Token: 0x0400145F RID: 5215
            public int A;

            // Token: 0x04001460 RID: 5216
            public int B;

            // Token: 0x04001461 RID: 5217
            public int C;

            // Token: 0x04001462 RID: 5218
            public int D;

            // Token: 0x04001463 RID: 5219
            public bool Flipped;
        }

        // Token: 0x0200042E RID: 1070
        private struct IndexCounter
        {
            // Token: 0x06001933 RID: 6451 RVA: 0x00D04824
            public IndexCounter(int length, int dir)
            {
                // Zeroing the whole struct first starts i and ni at 0 and satisfies the struct's
                // definite-assignment rule before Length and Dir are set.
                this = default(IndexCounter);
                Length = length;
                Dir = dir;
            }

            // Token: 0x17000307 RID: 775
            // (get) Token: 0x06001934 RID: 6452 RVA: 0x00D04850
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

            // Token: 0x06001935 RID: 6453 RVA: 0x00D04888
            public void MoveNext()
            {
                i++;
                ni = (ni + Dir + Length) % Length;
            }

            // Token: 0x04001464 RID: 5220
            public int i;

            // Token: 0x04001465 RID: 5221
            public int ni;

            // Token: 0x04001466 RID: 5222
            public int Dir;

            // Token: 0x04001467 RID: 5223
            public int Length;
        }
    }
}
