using System.Drawing;
using System.Runtime.CompilerServices;

// Utility.String is internal (shown only to Widgets, its caller), so that the many files with both
// `using System;` and `using Utility;` keep resolving `String` to System.String.
[assembly: InternalsVisibleTo("Widgets")]

namespace Utility
{
    internal static class String
    {
        /// <summary>
        /// Returns text followed by suffix, with text shortened and ended by "..." as far as needed
        /// for the whole to fit into maxWidth pixels when drawn in font.
        /// </summary>
        public static string Truncate(string text, Graphics graphics, Font font, int maxWidth, string suffix)
        {
            if (graphics.MeasureString(text + suffix, font).Width <= maxWidth)
                return text + suffix;

            const string ellipsis = "...";
            int length = text.Length;
            while (length > 0 && graphics.MeasureString(text.Substring(0, length) + ellipsis + suffix, font).Width > maxWidth)
                length--;
            return text.Substring(0, length) + ellipsis + suffix;
        }
    }
}
