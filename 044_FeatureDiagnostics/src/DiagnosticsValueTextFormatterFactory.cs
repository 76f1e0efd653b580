using FeatureDiagnostics;

/// <summary>
/// Creates <see cref="DiagnosticsValueTextFormatterBase"/> based on the
/// specification used.
/// </summary>
internal static class DiagnosticsValueTextFormatterFactory
{
    /// <summary>
    /// Gets the formatter based on the specification used.
    /// </summary>
    /// <param name="spec">The specification to use.</param>
    /// <returns>The formatter for the specification.</returns>
    internal static DiagnosticsValueTextFormatterBase CreateFormatter(DiagnosticsValueSpecification spec)
    {
        // Only the DiiA specification gets its own formatter; every other value falls back to the
        // default one.
        if (spec == DiagnosticsValueSpecification.DiiA)
        {
            return new ValueDiagnosticsFormatter();
        }

        return new DiagnosticsValueTextFormatter();
    }
}

/// <summary>
/// Converts diagnostics values to display text.
/// </summary>
internal abstract class DiagnosticsValueTextFormatterBase
{
    internal abstract string FormatTimeValue(TimeDiagnosticsValue value);

    internal abstract string FormatSingleValue(SingleDiagnosticsValue value);

    internal abstract string FormatBitValue(BitDiagnosticsValue value);
}
