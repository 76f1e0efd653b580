/*
 * Copies diagnostics limits reported by a device onto a diagnostics view model. The public
 * overload checks that the model exists and is a DiagnosticsViewModel, throwing otherwise. It then
 * narrows the properties to IPropertiesDiagnostics and hands both to the private overload, which
 * copies ten values. If the properties object does not implement that interface, the model is left
 * unchanged.
 */
using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureDiagnostics;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

/// <summary>
/// Class for Initializing the diagnostics featureViewModel.
/// </summary>
internal static class DiagnosticsViewModelInitializer
{
    /// <summary>
    /// Initializes all dataelements in the feature diagnostics.
    /// </summary>
    /// <param name="properties">The properties.</param>
    /// <param name="model">The model.</param>
    /// <exception cref="System.ArgumentException">The viewModel can't be null</exception>
    /// <exception cref="System.InvalidCastException">The viewModel is not a diagnostics viewModel.</exception>
    internal static void ApplyProperties(IDeviceProperties properties, FeatureViewModel model)
    {
        // A null model is rejected before the type check, so the error reports it as missing and
        // not as the wrong type.
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var diagnosticsViewModel = model as DiagnosticsViewModel;
        if (diagnosticsViewModel == null)
        {
            // The message includes the model's FeatureId so it is clear which feature had the
            // wrong view model type.
            throw new System.InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // The as-cast gives null both for null properties and for properties without diagnostics
        // data; both cases reach the early return below.
        ApplyProperties(properties as IPropertiesDiagnostics, diagnosticsViewModel);
    }

    private static void ApplyProperties(IPropertiesDiagnostics properties, DiagnosticsViewModel model)
    {
        if (properties == null)
        {
            // Missing diagnostics properties are not an error; the model keeps whatever values it
            // already had.
            return;
        }

        // Each assignment is independent, so their order does not matter. Some source names differ
        // from the model names, such as NtcResistance to DriverResistance and MaxLedVoltage to
        // MaximumLedVoltage.
        model.MaximumNominalCurrent = properties.DiagnosticsMaximumNominalCurrent;
        model.MainsPerformanceHighVoltage = properties.MainsPerformanceHighVoltage;
        model.DriverResistance = properties.NtcResistance;
        model.DriverBeta = properties.NtcBeta;
        model.MainsNominalHighVoltage = properties.MainsNominalHighVoltage;
        model.DiagnosticsBinSetNumber = properties.DiagnosticsBinSetNumber;
        model.MainsNominalLowVoltage = properties.MainsNominalLowVoltage;
        model.MainsStartingVoltage = properties.MainsStartingVoltage;
        model.MainsPerformanceLowVoltage = properties.MainsPerformanceLowVoltage;
        model.MaximumLedVoltage = properties.MaxLedVoltage;
    }
}
