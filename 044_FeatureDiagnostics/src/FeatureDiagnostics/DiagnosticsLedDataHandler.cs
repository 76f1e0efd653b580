/*
 * Handles LED diagnostics for one script. ReadConfiguration copies driver, LED limit and mains
 * settings from TempModel into the DiagnosticsScript and then reloads diagnostics for ReadNode.
 * HandleFeatureDataReceived gathers all values from the script, localizes them and stores them in
 * the view model sorted by display name. Both do nothing further when Script is not a
 * DiagnosticsScript.
 */
namespace FeatureDiagnostics
{
    using System.Collections.Generic;
    using System.Linq;
    using Utility;

    /// <summary>
    /// The DiagnosticsLedDataHandler class.
    /// Implements the <see cref="IDiagnosticsDataHandler" />
    /// </summary>
    public class DiagnosticsLedDataHandler : DiagnosticsDataHandlerBase
    {
        public DiagnosticsLedDataHandler(DiagnosticsViewModel viewModel, int scriptVersion) : base(viewModel, FeatureSet.DiagnosticsLed, scriptVersion)
        {
        }

        /// <summary>
        /// Reads the diagnostics configurations from the driver.
        /// </summary>
        public override void ReadConfiguration()
        {
            var diagnosticsScript = this.Script as DiagnosticsScript;
            if (diagnosticsScript == null)
            {
                return;
            }

            var viewModel = (DiagnosticsViewModel)this.TempModel;

            // Parameters are set before the reload is passed to ExecuteReadWriteFunction, so the
            // script holds these view model settings when it reloads.
            diagnosticsScript.SetDriverParameters(viewModel.DriverBeta, viewModel.DriverResistance);
            diagnosticsScript.SetLedLimits(viewModel.MaximumNominalCurrent, viewModel.MaximumLedVoltage);
            diagnosticsScript.SetMainsVoltages(viewModel.DiagnosticsBinSetNumber, viewModel.MainsStartingVoltage, viewModel.MainsNominalLowVoltage, viewModel.MainsNominalHighVoltage, viewModel.MainsPerformanceLowVoltage, viewModel.MainsPerformanceHighVoltage);
            this.ExecuteReadWriteFunction(() => diagnosticsScript.ReloadDiagnostics(this.ReadNode), FeatureSet.DiagnosticsLed.Values);
        }

        /// <summary>
        /// Handles the feature data received.
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            var viewModel = (DiagnosticsViewModel)this.TempModel;

            if (this.Script is DiagnosticsScript diagnosticsScriptTemp)
            {
                var diagnosticsValues = diagnosticsScriptTemp.GetAllDiagnosticsValues();
                // Localizing happens before sorting, so ordering uses display names as they stand
                // after this call.
                DiagnosticsUtility.LocalizeDiagnosticsValues(diagnosticsValues);

                viewModel.Values = this.OrderValues(diagnosticsValues);
            }
        }

        /// <summary>
        /// Orders the diagnostics values by their display names.
        /// </summary>
        private IList<DiagnosticsValue> OrderValues(IEnumerable<DiagnosticsValue> values)
        {
            // Null entries get a null key and sort first; OrderBy is stable, so entries with equal
            // names keep the script's order.
            return values.OrderBy(value => value == null ? null : value.DisplayName).ToList();
        }
    }
}
