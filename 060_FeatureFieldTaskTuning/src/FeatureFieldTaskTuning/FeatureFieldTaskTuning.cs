/*
 * Plugs the field task tuning feature into the generic feature framework by reporting its ID and
 * creating the script, view model and data handler the framework asks for. The data handler is
 * built on the view model that GetViewModel returns.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureFieldTaskTuning
{
    public class FeatureFieldTaskTuning : IFeaturePlugin
    {
        public string FeatureId
        {
            get { return FeatureSet.FieldTaskTuning.FeatureId; }
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                // Only this script ID is recognised; any other ID falls through to a null return,
                // so callers must handle null.
                case Script.FEATURE_KEY:
                    return new TuningValueWriter(commManager);
            }
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored, so the ID and short name
            // always come from FeatureSet.
            return new FieldTaskTuningViewModel(FeatureSet.FieldTaskTuning.FeatureId, FeatureSet.FieldTaskTuning.ShortName, featureVersion);
        }

        /// <summary>
        /// Left empty, so nothing is copied from the device properties or the read node into the
        /// view model here.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast yields a null view model, not an exception, when a different view model
            // type is passed.
            return new FieldTaskTuningDataHandler(viewModel as FieldTaskTuningViewModel);
        }
    }
}
