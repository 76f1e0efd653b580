/// <summary>
/// Exposes eight read-only text properties, each looked up in StringTable by a fixed numeric key.
/// Every read calls StringTable.Get again, since this class keeps no cached copy.
/// </summary>
internal static class TextLookup
{
    public static string TextOne => StringTable.Get(6963);

    public static string TextTwo => StringTable.Get(6861);

    public static string TextThree => StringTable.Get(6872);

    public static string TextFour => StringTable.Get(6892);

    public static string TextFive => StringTable.Get(6904);

    public static string TextSix => StringTable.Get(6789);

    public static string TextSeven => StringTable.Get(6815);

    public static string TextEight => StringTable.Get(6816);
}
