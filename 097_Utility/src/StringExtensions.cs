using System.Globalization;
using System.IO;

namespace Utility
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when the text can name a file: not blank, no invalid path characters, and a file
        /// name with no invalid file name characters. Whether the file or its folder exists is not
        /// checked.
        /// </summary>
        public static bool IsValidFilePath(this string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return false;

            string fileName = Path.GetFileName(path);
            return fileName.Length > 0 && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// The text with its first letter in upper case; the rest is left as it is.
        /// </summary>
        public static string ToUpperFirstLetter(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            return char.ToUpper(value[0], CultureInfo.InvariantCulture) + value.Substring(1);
        }
    }
}
