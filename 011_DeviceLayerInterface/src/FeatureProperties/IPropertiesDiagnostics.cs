/*
 * Declares nullable diagnostics limits: maximum nominal current, maximum LED voltage, NTC
 * resistance and beta, and a bin set number. It also declares the mains starting voltage and the
 * nominal and performance voltage bounds.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDiagnostics
    {
        int? DiagnosticsMaximumNominalCurrent { get; set; }
        int? MaxLedVoltage { get; set; }
        int? NtcResistance { get; set; }
        int? NtcBeta { get; set; }
        int? DiagnosticsBinSetNumber { get; set; }
        int? MainsStartingVoltage { get; set; }
        int? MainsNominalLowVoltage { get; set; }
        int? MainsNominalHighVoltage { get; set; }
        int? MainsPerformanceLowVoltage { get; set; }
        int? MainsPerformanceHighVoltage { get; set; }
    }
}
