// Neutral pass-through for the hidden constant lookup BurnInController calls:
// a number lookup returns its key unchanged.
internal static class ProtocolConstants
{
    internal static int Value(int key)
    {
        return key;
    }
}

/// <summary>
/// Gives the readable name of a feature item for messages; no localized names exist here, so the
/// item name itself.
/// </summary>
internal sealed class FeatureContext
{
    internal static FeatureContext Current { get; } = new FeatureContext();

    internal string FeatureLocal(string itemName)
    {
        return itemName;
    }
}
