// Types the diagnostics files use; members as their callers use them.
using System;
using System.Collections.Generic;
using FeatureGenerics;

/// <summary>
/// A diagnostics value holding its raw device value of a known type (SingleValueHolder, BitValueHolder).
/// </summary>
internal interface DiagnosticsValueWrapper
{
    object GetRawValue();
    Type GetValueType();
}

namespace FeatureDiagnostics
{
    /// <summary>The specification a diagnostics value is read and shown by.</summary>
    public enum DiagnosticsValueSpecification
    {
        Default,
        DiiA
    }

    /// <summary>Which "unavailable" answers a value may carry; a supported value may carry both.</summary>
    [Flags]
    public enum ValueAvailability
    {
        Unknown = 0,
        NotImplemented = 1,
        Temporarily = 2,
        Supported = NotImplemented | Temporarily
    }

    /// <summary>Series-resistor adjustment for NTC temperature calculation.</summary>
    public enum AdjMethod
    {
        NONE = 0
    }

    /// <summary>A diagnostics data handler whose read results the diagnostics view shows and exports.</summary>
    public interface IDiagnosticsDataHandler
    {
        event EventHandler<ResultEventArgs> ReadDone;
        DiagnosticsViewModel DiagnosticsViewModel { get; }
        int ScriptVersion { get; }
        void ReadConfiguration();
    }

    /// <summary>Histogram bin ranges of the diagnostics values.</summary>
    public interface IDiagnosticsBinRangesStrategy
    {
        List<HistogramBinRange> GetStartUpDriverTemperatureBinRanges(bool isOutdoor = false);
        List<HistogramBinRange> GetSteadyStateDriverTemperatureBinRanges(bool isOutdoor = false);
        List<HistogramBinRange> GetSteadyStateModuleTemperatureBinRanges(bool isOutdoor = false);
        List<HistogramBinRange> GetLedCurrentBinRanges(int maxCurrent);
        List<HistogramBinRange> GetLedVoltageBinRanges(int maxVoltage);
        List<HistogramBinRange> GetMainsVoltageBinRanges(int mainsStartingVoltage, int mainsNominalLowVoltage, int mainsNominalHighVoltage, int mainsPerformanceLowVoltage, int mainsPerformanceHighVoltage);
        List<HistogramBinRange> GetLightOnDriverTemperatureBinRanges();
    }
}
