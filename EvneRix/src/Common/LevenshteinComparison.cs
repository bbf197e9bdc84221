/*
 * Computes the edit distance between two strings, which is the number of single-character
 * insertions, deletions and substitutions needed to turn one into the other, keeping only two rows
 * of the table.
 */
using System;
using System.Linq;
 
namespace EvneRix.Common
{
    /// <summary>
    ///  Levenshtein distance is a string metric for measuring the difference between two sequences.
    /// </summary>
    public static class LevenshteinComparison
    {
        /// <summary>
        /// Calculates the distance between 2 strings
        /// </summary>
        /// <param name="x">First string</param>
        /// <param name="y">Second string</param>
        public static int GetDistance(string x, string y)
        {
            // Null input throws on Length. Characters are compared exactly, so case matters.
            int lenx = x.Length;
            int leny = y.Length;

            // short-circuit for special cases
            if (lenx == 0) return leny;
            else if (leny == 0) return lenx;

            var row = 0;
            var previousrow = 1;

            // distances[row] holds the last completed row and distances[previousrow] receives the
            // next one, so memory grows only with the length of y.
            var distances = new[]
            {
                new int[leny + 1],
                new int[leny + 1]
            };

            for (var col = 0; col <= leny; col++)
                distances[row][col] = col;

            for (var i = 1; i <= lenx; i++)
            {
                distances[previousrow][0] = i;
                for (int j = 1; j <= leny; j++)
                {
                    // d1 is the cell above plus a deletion, d2 the cell to the left plus an
                    // insertion, and d3 the diagonal plus 1 when the characters differ. For JON
                    // and JOHN the final cell is 1.
                    var d1 = distances[row][j] + 1;
                    var d2 = distances[previousrow][j - 1] + 1;
                    var d3 = distances[row][j - 1] + (x[i - 1].Equals(y[j - 1]) ? 0 : 1);

                    distances[previousrow][j] = Math.Min(d1, Math.Min(d2, d3));
                }
                // flip the rows which results in the first row being reused and becoming the last row
                if (row == 0)
                {
                    row = 1;
                    previousrow = 0;
                }
                else
                {
                    row = 0;
                    previousrow = 1;
                }
            }
            // After the last swap, row points at the row just filled, so its last cell holds the
            // full distance.
            return distances[row][leny];
        }

    }
}
