/*
 * Registers this feature with the host through IFeaturePlugin and hands out its parts: an
 * OsGlbFeature script, a new OsGlbViewModel and an OsGlbDataHandler bound to that view model. The
 * host passes these parts among themselves; nothing here keeps state.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureOsGlb
{
    public class FeatureOsGlb : IFeaturePlugin
    {
        public string FeatureId => Utility.FeatureSet.OsGlb.FeatureId;

        public FeatureScript GetScript(string scriptId, CommLayer.ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                // Only the OsGlb script id is recognised; any other id yields null rather than an
                // exception.
                case string id when id == FeatureSet.OsGlb.ScriptId:
                    return new OsGlbFeature(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are not consulted; id and name always come
            // from FeatureSet.OsGlb.
            return new OsGlbViewModel(
                Utility.FeatureSet.OsGlb.FeatureId,
                Utility.FeatureSet.OsGlb.ShortName,
                featureVersion);
        }

        public void InitializeViewModel(DeviceLayerInterface.IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {}

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast turns a view model of any other type into null.
            return new OsGlbDataHandler(viewModel as OsGlbViewModel);
        }
    }
}
