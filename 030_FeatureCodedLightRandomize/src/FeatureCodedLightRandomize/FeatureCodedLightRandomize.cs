/*
 * Plugin entry point that builds the script, view model and data handler for the coded light
 * randomize feature. The script id picks the device script. "11", "Version4" and an empty id all
 * give the same memory-bank script. Any other id returns null, so callers must check for it.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCodedLightRandomize
{
    public class FeatureCodedLightRandomize : IFeaturePlugin
    {
        public string FeatureId => Utility.FeatureSet.CodedLightRandomize.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case "11":
                case "Version4":
                case "":
                    return new CodedLightRandomizeScript(commManager);
                default:
                    return null;
            }
        }

        /// <summary>
        /// featureId, readableName and the special parameters are ignored. The id and name always
        /// come from the feature set, and only featureVersion is passed through.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new CodedLightRandomizeViewModel(FeatureSet.CodedLightRandomize.FeatureId, FeatureSet.CodedLightRandomize.ShortName, featureVersion);
        }

        /// <summary>
        /// No device properties are applied, so the view model keeps its defaults, including
        /// enabled.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        /// <summary>
        /// Only the view model is used; the feature set and privileges arguments are ignored.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CodedLightRandomizeDataHandler(viewModel);
        }
    }
}
