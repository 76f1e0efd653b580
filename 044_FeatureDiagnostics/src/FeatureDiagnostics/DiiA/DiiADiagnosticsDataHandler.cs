/*
 * Connects the diagnostics view model to the DiiA diagnostic-values script. ReadConfiguration asks
 * the script to refresh its values for ReadNode, run through the base class's read/write
 * execution. HandleFeatureDataReceived then takes the script's collected values, localizes them
 * and stores them on the temporary view model. Both methods skip the script work when Script is
 * not a DiagnosticValuesScript.
 */
using System.Collections.Generic;
using CommLayerInterface;
using Utility;
using FeatureDiagnostics;

namespace FeatureDiagnostics.DiiA
{
    public class DiiADiagnosticsDataHandler : DiagnosticsDataHandlerBase
    {
        public DiiADiagnosticsDataHandler(DiagnosticsViewModel viewModel, int scriptVersion)
            : base(viewModel, FeatureSet.DiiADiagnostics, scriptVersion)
        { }

        public override void ReadConfiguration()
        {
            var diiADiagnosticsScript = Script as DiagnosticValuesScript;

            if (diiADiagnosticsScript != null)
            {
                // UpdateDiagnosticValues runs through ExecuteReadWriteFunction with the
                // DiiADiagnostics feature values instead of being called directly.
                ExecuteReadWriteFunction(() =>
                                         diiADiagnosticsScript.UpdateDiagnosticValues(ReadNode), FeatureSet.DiiADiagnostics.Values);
            }
        }

        public override void HandleFeatureDataReceived(string featureName)
        {
            // This is a hard cast, made before the script check: if TempModel is another type, an
            // InvalidCastException is thrown even when no script is set.
            var Data = (DiagnosticsViewModel)TempModel;
            
            var diiADiagnosticsScript = Script as DiagnosticValuesScript;
            if (diiADiagnosticsScript != null)
            {
                IList<DiagnosticsValue> values = null;
                values = diiADiagnosticsScript.GetDiagnosticValues();
                // Localization runs on the list before the view model receives it.
                DiagnosticsUtility.LocalizeDiagnosticsValues(values);

                Data.Values = values;
            }
        }
    }
}
