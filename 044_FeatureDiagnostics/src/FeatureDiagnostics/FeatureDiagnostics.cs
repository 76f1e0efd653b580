namespace FeatureDiagnostics
{
   using CommLayer;
   using FeatureGenerics.DataHandler;
   using FeatureGenerics.Interfaces;
   using FeatureGenerics.Scripts;
   using FeatureGenerics.ViewModel;
   using NetworkLayout;
   using Utility;

    /// <summary>
    /// FeatureDiagnostics
    /// </summary>
    public class FeatureDiagnostics : IFeaturePlugin
    {
        /// <summary>
        /// Gets the FeatureId.
        /// </summary>
        public string FeatureId => FeatureSet.Diagnostics.FeatureId;

        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <param name="scriptId">The script id.</param>
        /// <param name="commManager">Comm manager</param>
        /// <param name="specialParametersObject">The special parameters.</param>
        /// <returns>
        /// required script
        /// </returns>
        public FeatureGenerics.Scripts.FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Checked first with Contains, so any id holding the feature script type name is
            // routed to the LED subset lookup, even if it would also equal one of the exact ids
            // below.
            if (scriptId.Contains(Utility.FeatureScriptTypes.FeatureScript.ToString()))
            {
                return GetDiagnosticsScript(scriptId, commManager);
            }

            else if (scriptId == ScriptId.GetDiagnosticsLedScript.ToString())
            {
                return new DiagnosticsLedScriptV1(commManager);
            }
            else if (scriptId == ScriptId.GetDiagnosticsMotorControllerScript.ToString())
            {
                return new DiagnosticsMotorControllerScriptV1(commManager);
            }
            else if (scriptId == ScriptId.GetDiagnosticsEmergencySubset0Script.ToString())
            {
                return new DiagnosticsEmergencyScriptV1(commManager);
            }

            // Unknown ids return null rather than throwing; callers must check for it.
            return null;
         }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureId">The feature id.</param>
        /// <param name="readableName">Name of the readable.</param>
        /// <param name="specialParametersObject">The special parameters.</param>
        /// <returns>The view model</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // Specification is left at its default here, so this model uses the non-DiiA text
            // formatter.
            return new DiagnosticsViewModel(featureId, readableName, featureVersion);
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        /// <param name="properties">Previously fetched feature properties</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="readNode">If reading from a device, this is the node that was read, sometimes needed to get the correct information out of a fixture specific feature.</param>
        public void InitializeViewModel(DeviceLayerInterface.IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
           DiagnosticsViewModelInitializer.ApplyProperties(properties, viewModel);
        }

        /// <summary>
        /// Gets the data handler
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="featureSet">Instance of the Feature Set</param>
        /// <param name="privilegesData">Instance of the privilege data</param>
        /// <returns>Return the feature data handler base instance.</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // viewModel is read for FeatureVersion, so a null view model throws; a model of
            // another type is passed on as null.
            return new DiagnosticsLedDataHandler(viewModel as DiagnosticsViewModel, viewModel.FeatureVersion);
        }

        private static DiagnosticsScript GetDiagnosticsScript(string scriptId, ICommunicationManager commManager)
        {
            // Subset 1 and 2 are matched by substring to pick a version group, then resolved by
            // exact id in the helpers; subsets 3 and 4 need an exact match.
            if (scriptId.Contains(Utility.ScriptSemanticTypes.DiagnosticsLedSubset1.ToString()))
            {
                return GetDiagnosticsLedSubset1Script(scriptId, commManager);
            }
            else if (scriptId.Contains(Utility.ScriptSemanticTypes.DiagnosticsLedSubset2.ToString()))
            {
                return GetDiagnosticsLedSubset2Script(scriptId, commManager);
            }
            else if (scriptId == ScriptId.GetDiagnosticsLedSubset3Script.ToString())
            {
                return new DiagnosticsLedSubset3ScriptV1(commManager);
            }
            else if (scriptId == ScriptId.GetDiagnosticsLedSubset4Script.ToString())
            {
                return new DiagnosticsLedSubset4ScriptV1(commManager);
            }

            // Null here is returned from GetScript unchanged.
            return null;
        }

        private static DiagnosticsScript GetDiagnosticsLedSubset1Script(string scriptId, ICommunicationManager commManager)
        {
            if (scriptId == ScriptId.GetDiagnosticsLedSubset1Script.ToString())
            {
                return new DiagnosticsLedSubset1ScriptV1(commManager);
            }
            else if (scriptId == ScriptId.GetDiagnosticsLedSubset1ScriptV2.ToString())
            {
                return new DiagnosticsLedSubset1ScriptV2(commManager);
            }
            else if (scriptId == ScriptId.GetDiagnosticsLedSubset1ScriptV3.ToString())
            {
                return new DiagnosticsLedSubset1ScriptV3(commManager);
            }

            return null;
        }

        private static DiagnosticsScript GetDiagnosticsLedSubset2Script(string scriptId, ICommunicationManager commManager)
        {
            if (scriptId == ScriptId.GetDiagnosticsLedSubset2Script.ToString())
            {
                return new DiagnosticsLedSubset2ScriptV1(commManager);
            }
            else if (scriptId == ScriptId.ClearDiagnosticsLedSubset2Script.ToString())
            {
               // The clear script id maps to the V2 script of subset 2.
               return new DiagnosticsLedSubset2ScriptV2(commManager);
            }

            return null;
        }
    }
}
