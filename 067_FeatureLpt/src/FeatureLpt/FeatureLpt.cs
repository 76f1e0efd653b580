/*
 * Plugs the Lpt feature into the plugin framework: it creates the view model, a data handler
 * wrapped around that view model, core view-model setup and, for one script id, a memory bank
 * controller bound to the given communication manager.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureLpt
{
    public class FeatureLpt : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.Lpt.FeatureId;

        /// <summary>
        /// The cast uses as, so a view model of any other type reaches LptDataHandler as null;
        /// featureSet and privilegesData are ignored.
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new LptDataHandler(viewModel as LptViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only an id equal to looked-up resource string 10828 yields a script; any other id
            // returns null.
            if (scriptId == StringResourceLoader.LookupString(10828))
            {
                return new MemoryBankController(commManager);
            }
            else
            {
                return null;
            }
        }  
        
        /// <summary>
        /// The passed featureId, readableName and special parameters are ignored; id and short name
        /// always come from FeatureSet.Lpt.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new LptViewModel(FeatureSet.Lpt.FeatureId, FeatureSet.Lpt.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // readNode is not used; only the core initializer runs.
            ViewModelInitializer.InitializeViewModel_Core(properties, viewModel);
        }
    }
}
