/*
 * Connects the MinDimLevel feature to the plugin framework by returning one of two scripts by
 * script id, building its view model with a fixed id and short name, and wrapping that view model
 * in a data handler.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureMinDimLevel
{
    public class FeatureMinDimLevel : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.MinDimLevel.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == FeatureSet.MinDimLevel.ScriptNames.ReadMinDimLevelStatus)
                return new MinDimLevelScript2(commManager);
            if (scriptId == FeatureSet.MinDimLevel.ScriptNames.WriteMinDimLevel)
                return new MinDimLevelConfigScript(commManager);

            // Any other script id, null included, returns null, so callers must check the result.
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId, readableName and special parameters passed in are ignored, because
            // the id and short name always come from FeatureSet.
            return new MinDimLevelViewModel(FeatureSet.MinDimLevel.FeatureId, FeatureSet.MinDimLevel.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            FeatureInitializer.InitializeViewModel(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // If the view model is of another type, the cast yields null and the handler receives
            // null.
            return new MinDimLevelDataHandler(viewModel as MinDimLevelViewModel);
        }
    }
}
