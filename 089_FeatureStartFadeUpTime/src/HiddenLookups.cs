// Hidden-value lookup (neutral pass-through, no decoding):
// a number lookup returns its key unchanged.
internal static class ValueTable
{
    public static int kz(int key) => key;
}

/// <summary>Script ids the plug-in's GetScript tells apart (each id is its own name).</summary>
internal static class GeneralFeatureScriptIds
{
    public const string EffectAnalogScript = nameof(EffectAnalogScript);
    public const string EffectDigitalScript = nameof(EffectDigitalScript);
    public const string EffectTriColourScript = nameof(EffectTriColourScript);
}
