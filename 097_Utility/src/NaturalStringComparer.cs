using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Utility
{
    /// <summary>
    /// Compares strings in natural order, numeric parts by their value
    /// </summary>
    public class NaturalStringComparer : IComparer<string>
    {
        static readonly Regex _re = new Regex(@"(\d+|\D+)", RegexOptions.Compiled);

        /// <summary>
        /// Compares two strings and returns a value indicating whether one
        /// is less than, equal to, or greater than the other
        /// </summary>
        public int Compare(string x, string y)
        {
            // Null and empty inputs compare as the same value. Case is folded with invariant rules
            // so the result does not depend on the user's culture.
            string a = string.IsNullOrEmpty(x) ? string.Empty : x.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            string b = string.IsNullOrEmpty(y) ? string.Empty : y.ToLower(System.Globalization.CultureInfo.InvariantCulture);

            //Special case string.Compare so we don't split strings if we don't have to
            if (string.Compare(a, 0, b, 0, Math.Min(a.Length, b.Length), StringComparison.Ordinal) == 0)
            {
                if (a.Length == b.Length) { return 0; }
                else if (a.Length < b.Length) { return -1; }
                else { return 1; }
            }

            string[] aChunks = _re.Split(a);
            string[] bChunks = _re.Split(b);

            for (int i = 0; i < Math.Min(aChunks.Length, bChunks.Length); i++)
            {
                int compare = compareChunks(aChunks[i], bChunks[i]);
                if (compare != 0) { return compare; }
            }
            // When all paired chunks match, the strings rank as equal whatever their trailing
            // chunks.
            return 0;
        }

        /// <summary>
        /// Compare based on num value if both chunks are ints, otherwise use string compare
        /// </summary>
        static int compareChunks(string x, string y)
        {
            // A digit run too long to fit in an int fails to parse and falls back to text
            // comparison.
            var xIsNumber = int.TryParse(x, out int n1);
            var yIsNumber = int.TryParse(y, out int n2);

            // Numeric chunks compare by value, so "9" sorts before "10".
            if (xIsNumber && yIsNumber) { return n1.CompareTo(n2); }
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
