/*
 * Turns time, single-value and bit diagnostics values into display text, returning a fixed
 * localized string when the driver value is absent; the factory picks this formatter for every
 * specification other than DiiA.
 */
using System;
using System.Globalization;
using FeatureDiagnostics;

/// <summary>
/// Converts diagnostics values to display text.
/// </summary>
internal class DiagnosticsValueTextFormatter : DiagnosticsValueTextFormatterBase
{
    internal override string FormatTimeValue(TimeDiagnosticsValue value)
    {
        if (value.DriverValue != null)
        {
            // The driver value is read as seconds; for example, 3725 becomes 1 hour, 2 minutes, 5
            // seconds.
            TimeSpan time = TimeSpan.FromSeconds(value.DriverValue.Value);
            // TotalHours is truncated instead of Hours so durations over a day keep counting up;
            // 90000 seconds shows 25 hours.
            return string.Format(Strings.LocalizedText09, (int)time.TotalHours, time.Minutes, time.Seconds);
        }

        return Strings.LocalizedText07;
    }

    internal override string FormatSingleValue(SingleDiagnosticsValue value)
    {
        if (value.DriverValue != null)
        {
            // The invariant culture keeps the number format the same whatever the user's locale
            // is.
            var displayValue = value.DriverValue.Value.ToString(CultureInfo.InvariantCulture);

            // If the unit is null don't show it.
            if (!string.IsNullOrEmpty(value.DisplayUnit))
            {
                displayValue += " " + value.DisplayUnit;
            }

            return displayValue;
        }

        return Strings.LocalizedText07;
    }

    internal override string FormatBitValue(BitDiagnosticsValue value)
    {
        // Comparing with true sends both null and false to the fallback text.
        if (value.DriverValue == true)
        {
            return Strings.LocalizedText10;
        }

        return Strings.LocalizedText06;
    }
}
