/*
 * Plugs the EcoFactoryLink feature into the generic feature framework. It creates the
 * FactoryLinkViewModel, passes loading to FactoryLinkLoader and wraps the model in a
 * FactoryLinkDataHandler. It offers no scripts.
 */
namespace FeatureEcoFactoryLink
{
    using CommLayer;
    using DeviceLayerInterface;
    using FeatureGenerics.DataHandler;
    using FeatureGenerics.Interfaces;
    using FeatureGenerics.Scripts;
    using FeatureGenerics.ViewModel;
    using NetworkLayout;
    using Utility;

    public class FeatureEcoFactoryLink : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.EcoFactoryLink.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // All arguments are ignored: the id and name always come from
            // FeatureSet.EcoFactoryLink and the version from configuration.
            return new FactoryLinkViewModel(FeatureSet.EcoFactoryLink.FeatureId, FeatureSet.EcoFactoryLink.ShortName, ConfigurationValues.lg(0));
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            FactoryLinkLoader.Populate(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // Because of the as cast, a view model of another type reaches the handler as null.
            return new FactoryLinkDataHandler(viewModel as FactoryLinkViewModel);
        }
    }
}
