/*
 * Extracts integer version parts from dotted strings, returning zeros rather than failing when the
 * dot count or a part is wrong.
 */
using System;

internal static class VersionParser
{
    internal static void ParseVersion(String versionString, out int major, out int minor)
    {
        int micro;
        major = 0;
        minor = 0;
        // Only strings with exactly one dot go on, e.g. "1.2"; "1" or "1.2.3" return 0, 0, and a
        // null string throws on Split.
        if (versionString.Split('.').Length != 2)
        {
            return;
        }
        ParseVersionParts(string.Format(StringTable.Get(12241), versionString), out major, out minor, out micro);
    }

    internal static void ParseVersionParts(String versionString, out int major, out int minor,
        out int micro)
    {
        major = 0;
        minor = 0;
        micro = 0;
        String[]
            parts;
        int i = 0;
        int[]
            values;
        if ((parts = versionString.Split('.')).Length == 3)
        {
            values = new int[3];
            for (; i < 3; i++)
                if (int.TryParse(parts[i], out int partValue) == true)
                    values[i] = partValue;
                else
                    return;
            // Outputs are assigned only after all three parts parse, so "1.x.3" leaves 0, 0, 0
            // while "1.2.3" gives 1, 2, 3.
            major = values[0];
            minor = values[1];
            micro = values[2];
        }
    }
}
