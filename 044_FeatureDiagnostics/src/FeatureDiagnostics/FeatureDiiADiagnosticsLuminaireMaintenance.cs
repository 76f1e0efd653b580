namespace FeatureDiagnostics
{
   using CommLayer;
   using global::FeatureDiagnostics.DiiA;
   using FeatureGenerics.DataHandler;
   using FeatureGenerics.Interfaces;
   using FeatureGenerics.Scripts;
   using FeatureGenerics.ViewModel;
   using NetworkLayout;
   using Utility;

   /// <summary>
   /// FeatureDiiADiagnosticsLuminaireMaintenance
   /// </summary>
    public class FeatureDiiADiagnosticsLuminaireMaintenance : IFeaturePlugin
    {
        /// <summary>
        /// Gets the FeatureId.
        /// </summary>
        public string FeatureId => FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId;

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
            // Equals is ordinal and case sensitive, so the id must match exactly.
            if (scriptId.Equals(ScriptId.GetDiiALuminaireMaintenance.ToString()))
            {
               return new LuminaireMemoryBankHandler(commManager);
            }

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
            // The featureId and readableName arguments are not used; the id and short name always
            // come from the feature set entry.
            DiiADiagnosticsLuminaireMaintenanceViewModel viewModel = new DiiADiagnosticsLuminaireMaintenanceViewModel(FeatureSet.DiiADiagnosticsLuminaireMaintenance.FeatureId, FeatureSet.DiiADiagnosticsLuminaireMaintenance.ShortName, featureVersion);
            return viewModel;
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        /// <param name="properties">Previously fetched feature properties</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="readNode">If reading from a device, this is the node that was read, sometimes needed to get the correct information out of a fixture specific feature.</param>
        public void InitializeViewModel(DeviceLayerInterface.IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Not used for this feature.
        }

        /// <summary>
        /// Gets the data handler
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="featureSet">Instance of the Feature Set</param>
        /// <param name="privilegesData">Instance of the privilege data</param>
        /// <returns>Return the featuredatahandlerbase instance.</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The handler gets the view model as passed, without a cast.
            return new LuminaireMaintenanceDataHandler(viewModel);
        }
    }
}
