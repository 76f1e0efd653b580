using CommLayer;
using DeviceLayerInterface;
using FeatureEol;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using FeatureGenerics.Scripts;

/// <summary>
/// All of the features reside in the namespace FeatureEol.
/// </summary>
namespace FeatureEol
{
    /// <summary>
    /// The plugin entry point.
    /// </summary>
    public class FeatureEol : IFeaturePlugin
    {
        /// <summary>
        /// Gets the feature ID
        /// </summary>
        public string FeatureId
        {
            // Must match the id passed to EOLViewModel in GetViewModel.
            get { return FeatureSet.Eol.FeatureId; }
        }

        /// <summary>
        /// Gets the feature script
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager,
            object specialParametersObject = null)
        {
            // Script ids are resource strings; each id maps to its own script class.
            if (scriptId == ResourceStringLoader.GetString(20013))
            {
                return new EnabledFeatureScript(commManager);
            }

            if (scriptId == ResourceStringLoader.GetString(19993))
            {
                return new NodeFeatureScript(commManager);
            }

            if (scriptId == ResourceStringLoader.GetString(19989))
            {
                return new ValueFeatureScript(commManager);
            }

            // An unknown script id returns null rather than throwing, so callers must check the
            // result.
            return null;
        }

        /// <summary>
        /// Gets the ViewModel
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null,
            object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the fixed EOL id and short
            // name are always used.
            return new EOLViewModel(FeatureSet.Eol.FeatureId, FeatureSet.Eol.ShortName, featureVersion);
        }

        /// <summary>
        /// Init function for the view model. Will be called from the FeatureManager AFTER an Element gets called with GetViewModel()
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel,
            NetworkNode readNode = null)
        {
        }

        /// <summary>
        /// Gets the data handler
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null,
            PrivilegesData privilegesData = null)
        {
            // The "as" cast gives the handler null when it is passed some other view model type.
            return new EolDataHandler(viewModel as EOLViewModel);
        }
    }
}
