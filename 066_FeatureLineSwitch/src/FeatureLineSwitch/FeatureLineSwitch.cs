using FeatureGenerics.Interfaces;
using FeatureGenerics.DataHandler;
using DeviceLayerInterface;
using Utility;
using NetworkLayout;
using CommLayer;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;

namespace FeatureLineSwitch
{
    /// <summary>
    /// Class for the line switch feature plug-in.
    /// </summary>
    public class FeatureLineSwitch : IFeaturePlugin
    {
        #region FeatureId

        /// <summary>
        /// string identifying the feature, that is always the same between
        /// applications and versions
        /// </summary>
        public string FeatureId
        {
            // The id comes from the shared feature set, so it matches the id used by the data
            // handler, view model and converter for this feature.
            get { return FeatureSet.LineSwitch.FeatureId; }
        }

        #endregion FeatureId

        #region GetDataHandler

        /// <summary>
        /// Factory method for retrieving a data handler for the feature
        /// </summary>
        /// <param name="viewModel">the view model for which to get the data handler</param>
        /// <param name="featureSet">the feature set used</param>
        /// <param name="privilegesData">privileges data</param>
        /// <returns>the data handler instance</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // A view model of another type becomes null through the as cast, so the handler is
            // given null rather than an exception being thrown here. The feature set and
            // privileges arguments are not used.
            return new LineSwitchDataHandler(viewModel as LineSwitchViewModel);
        }

        #endregion GetDataHandler

        #region GetScript

        /// <summary>
        /// Factory method for retrieving a script
        /// </summary>
        /// <param name="scriptId">the script to get</param>
        /// <param name="commManager">the communication manager to use for the script</param>
        /// <param name="specialParametersObject">optional object containing special parameters</param>
        /// <returns>the script instance, or null if the script id is unknown</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Each call builds a new script bound to the given communication manager, so scripts
            // are not shared between managers.
            if (scriptId == FeatureSet.LineSwitch.ScriptIdRead)
            {
                return new LineSwitchFeature(commManager);
            }
            else if (scriptId == FeatureSet.LineSwitch.ScriptIdMediaChanged)
            {
                return new FadeController(commManager);
            }
            else if (scriptId == FeatureSet.LineSwitch.ScriptIdMeasurementChanged)
            {
                return new LevelController(commManager);
            }
            else if (scriptId == FeatureSet.LineSwitch.ScriptIdFadeAdjust)
            {
                return new LineSwitchFeatures(commManager);
            }
            else if (scriptId == FeatureSet.LineSwitch.ScriptIdSwitchChaining)
            {
                return new LevelSwitchWriter(commManager);
            }
            else
            {
                // An unknown script id yields null, so callers must check the result before
                // running it.
                return null;
            }
        }

        #endregion GetScript

        #region GetViewModel

        /// <summary>
        /// Gets a view model instance for the feature.
        /// </summary>
        /// <param name="featureVersion">the version from the persistent storage of the feature</param>
        /// <param name="featureId">the feature id of the feature</param>
        /// <param name="readableName">A user readable name to use, if null a variant of the feature id will be used</param>
        /// <param name="specialParametersObject">optional object containing special parameters</param>
        /// <returns>the view model instance</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // The feature id and readable name passed in are ignored; the view model always takes
            // the line switch id and short name, and only the stored version is passed through.
            return new LineSwitchViewModel(FeatureSet.LineSwitch.FeatureId, FeatureSet.LineSwitch.ShortName, featureVersion);
        }

        #endregion GetViewModel

        #region InitializeViewModel

        /// <summary>
        /// Method for certain initializations outside the normal persistent storage
        /// </summary>
        /// <param name="properties">the device properties of the device for which to initialize the view model</param>
        /// <param name="viewModel">the view model to initialize</param>
        /// <param name="readNode">optional network node to handle the intialization</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Device properties are applied by the binder here, outside the persistent storage
            // load.
            LineSwitchModelBinder.ApplyDeviceProperties(properties, viewModel);
        }

        #endregion InitializeViewModel
    }
}
