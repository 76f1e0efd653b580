/*
 * Plugs the CLO feature into the host: it answers for the CLO feature id, builds the view model
 * and its data handler, picks one of two scripts by id, and fills the view model from device
 * properties through ViewModelLoader.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureClo
{
    public class FeatureClo : IFeaturePlugin
    {
        private const string MemoryScriptId = "<memory script id>";
        private const string NetworkScriptId = "<network script id>";

        public string FeatureId
        {
            get { return FeatureSet.Clo.FeatureId; }
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            return new CloDataHandler(viewModel as CLOViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Script ids are matched by exact string equality; any other id gives null.
            if (scriptId == MemoryScriptId)
                return new CloMemoryScript(commManager);

            if (scriptId == NetworkScriptId)
                return new CloNetworkScript(commManager);

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; id and short name always come
            // from FeatureSet.Clo.
            return new CLOViewModel(FeatureSet.Clo.FeatureId, FeatureSet.Clo.ShortName, featureVersion, null);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // The loader throws unless the model is a CLOViewModelData, does nothing when the
            // properties are not IPropertiesClo, and throws when the step read is zero.
            ViewModelLoader.ApplyToViewModel(properties, viewModel);
        }
    }
}
