using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using CommLayer;

namespace FeatureLumiStep
{
    /// <summary>
    /// This class implements a feature plugin for lumi step feature. This class implements the interface IFeaturePlugin
    /// </summary>
    /// <seealso cref="FeatureGenerics.Interfaces.IFeaturePlugin" />
    public class FeatureLumiStep : IFeaturePlugin
    {
        #region Properties
        /// <summary>
        /// get featureid 
        /// </summary>
        public string FeatureId
        {
            get
            {
                return FeatureSet.LumiStep.FeatureId;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Gets the script corresponding to the given script Id
        /// </summary>
        /// <param name="scriptId">The script Id for which script is to be returned</param>
        /// <param name="commManager"></param>
        /// <param name="specialParametersObject"></param>
        /// <returns></returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Each known script id maps to its own script class; the data handler's read and write
            // methods cast the script to DynadimScenesFeature, so only the V1 script works with
            // them.
            if (scriptId == FeatureSet.LumiStep.ScriptIdForLumiStepV1)
            {
                return new DynadimScenesFeature(commManager);
            }

            if (scriptId == FeatureSet.LumiStep.ScriptIdForLumiStepV2)
            {
                return new DynadimmerDevice(commManager);
            }

            if (scriptId == FeatureSet.LumiStep.ScriptIdForLumiStepV3)
            {
                return new DynadimmerSceneProtocol(commManager);
            }

            // An unrecognised script id gives null rather than an exception, so callers must check
            // for it.
            return null;
        }

        #region FeatureViewModel
        /// <summary>
        /// Gets the featureview model corresponding to the given script Id
        /// </summary>
        /// <param name="featureVersion"></param>
        /// <param name="featureId"></param>
        /// <param name="readableName"></param>
        /// <param name="specialParametersObject"></param>
        /// <returns></returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The arguments featureId, readableName and specialParametersObject are ignored; the
            // view model always takes the lumi step id and short name, and only featureVersion
            // varies.
            return new LumiStepViewModel(FeatureSet.LumiStep.FeatureId, FeatureSet.LumiStep.ShortName, featureVersion);
        }

        /// <summary>
        /// Initialize the ViewModel.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="viewModel"></param>
        /// <param name="readNode"></param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode)
        {
            // Filling the view model from device properties is handed to LumiStepBinder, which
            // also receives the node that was read.
            LumiStepBinder.ApplyProperties(properties, viewModel, readNode);
        }
        #endregion


        #region FeatureDataHandler

        /// <summary>
        /// Gets Feature Data Handler
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="featureSet"></param>
        /// <param name="privilegesData"></param>
        /// <returns></returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The feature set and privileges arguments are ignored; the handler needs only the
            // view model.
            return new LumiStepDataHandler(viewModel);
        }

        #endregion

        #endregion
    }
}
