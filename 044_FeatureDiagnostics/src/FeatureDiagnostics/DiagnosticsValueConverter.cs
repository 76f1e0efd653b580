/*
 * Turns diagnostics values into display text. Each conversion asks
 * DiagnosticsValueTextFormatterFactory for a formatter that matches the value specification, then
 * passes the value to that formatter's time, single or bit method. Two generic holders attach a
 * typed payload to single and bit diagnostics values and return it untyped through GetRawValue,
 * along with its type.
 */
using System;
using CommLayerInterface;



internal class SingleValueHolder<T> : FeatureDiagnostics.SingleDiagnosticsValue, DiagnosticsValueWrapper where T : IComparable, IEquatable<T>
{
    public T Value { get; set; }
    public object GetRawValue() { return Value; }
    public Type GetValueType() { return typeof(T); }

}

internal class BitValueHolder<T> : FeatureDiagnostics.BitDiagnosticsValue, DiagnosticsValueWrapper where T : IComparable, IEquatable<T>
{
    public T Value { get; set; }
    public object GetRawValue() { return Value; }
    public Type GetValueType() { return typeof(T); }

}

namespace FeatureDiagnostics
{
    public static class DiagnosticsValueConverter
    {        
        /// <summary>
        /// Each call builds a fresh formatter from spec, and nothing is cached between calls.
        /// </summary>
        public static string ConvertTimeDiagnosticsValueToDisplayValue(TimeDiagnosticsValue value, DiagnosticsValueSpecification spec)
        {
            return DiagnosticsValueTextFormatterFactory.CreateFormatter(spec).FormatTimeValue(value);
        }
        public static string ConvertSingleDiagnosticsValueToDisplayValue(SingleDiagnosticsValue value, DiagnosticsValueSpecification spec)
        {
            return DiagnosticsValueTextFormatterFactory.CreateFormatter(spec).FormatSingleValue(value);
        }
        public static string ConvertBitDiagnosticsValueToDisplayValue(BitDiagnosticsValue value, DiagnosticsValueSpecification spec)
        {
            return DiagnosticsValueTextFormatterFactory.CreateFormatter(spec).FormatBitValue(value);
        }
    }
}
