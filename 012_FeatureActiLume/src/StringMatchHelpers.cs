/// <summary>
/// Holds exact, case-sensitive comparisons against entries fetched from StringTable by numeric key.
/// Derived classes call the protected static matchers, and the protected constructor means only a
/// derived class can create an instance.
/// </summary>
internal class StringMatchHelpers
{
    protected StringMatchHelpers()
    {
    }

    protected static bool MatchesPrimaryAlias(string value)
    {
        return value == StringTable.Get(12265)
            || value == StringTable.Get(12285)
            || value == StringTable.Get(12161);
    }

    protected static bool MatchesSecondaryAlias(string value)
    {
        return value == StringTable.Get(12181)
            || value == StringTable.Get(12217);
    }

    protected static bool MatchesTertiaryAlias(string value)
    {
        return value == StringTable.Get(12109)
            || value == StringTable.Get(12113)
            || value == StringTable.Get(12133);
    }
}
