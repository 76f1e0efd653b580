using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCodedLightPwm
{
    /// <summary>
    /// The Pwm feature
    /// </summary>
    public class FeatureCodedLightPwm : IFeaturePlugin
    {
        /// <summary>
        /// Gets the feature unique identifier.
        /// </summary>
        /// <value>The feature unique identifier.</value>
        public string FeatureId => Utility.FeatureSet.CodedLightPwm.FeatureId;

        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <param name="scriptId">The script unique identifier.</param>
        /// <param name="commManager">The communication manager.</param>
        /// <param name="specialParametersObject">The special parameters object.</param>
        /// <returns>FeatureScript.</returns>
        public FeatureScript GetScript(string scriptId, 
            ICommunicationManager commManager,
            object specialParametersObject = null)
        {
            // Only the standby-get script identifier is handled; for it the feature supplies a
            // writer built on the given communication manager.
            if (scriptId == PowerLineScriptBase.StandbyGetScriptId)
            {
                return new CodedLightPwmWriter(commManager);
            }
            // Any other script identifier yields null, so callers must handle a missing script.
            return null;
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureId">The feature unique identifier.</param>
        /// <param name="readableName">Name of the readable.</param>
        /// <param name="specialParametersObject">The special parameters object.</param>
        /// <returns>FeatureViewModel.</returns>
        public FeatureViewModel GetViewModel(int featureVersion,
            string featureId = null,
            string readableName = null, 
            object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the view model always uses the
            // feature set's identifier and short name.
            return new CodedLightPwmViewModel(FeatureSet.CodedLightPwm.FeatureId, 
                FeatureSet.CodedLightPwm.ShortName,
                featureVersion); 
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="readNode">The read node.</param>
        public void InitializeViewModel(IDeviceProperties properties, 
            FeatureViewModel viewModel,
            NetworkNode readNode = null)
        {
        }

        /// <summary>
        /// Gets the data handler.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="featureSet">The feature set.</param>
        /// <param name="privilegesData">The privileges data.</param>
        /// <returns>FeatureDataHandlerBase.</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel,
            IFeatures featureSet = null, 
            PrivilegesData privilegesData = null)
        {
            // The featureSet and privilegesData arguments are ignored; the handler is built from
            // the view model alone.
            return new CodedLightPwmDataHandler(viewModel);
        }
    }
}
