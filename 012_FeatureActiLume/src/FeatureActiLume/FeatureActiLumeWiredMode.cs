/*
 * Plugs the ActiLume wired mode feature into the host, which asks it for the feature's id, script,
 * view model and data handler. A dynamic parameter object carries the profile settings, and
 * without it neither a script nor a view model is made. The view model from GetViewModel has
 * defaults applied through InitializeViewModel, and GetDataHandler then wraps that same view
 * model.
 */
using CommLayer;
using FeatureActiLume.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;
using static Utility.FeatureSet;

namespace FeatureActiLume
{
    public class FeatureActiLumeWiredMode : IFeaturePlugin
    {
        /// <summary>
        /// Read from ActiLumeWiredMode's static FeatureId, the same id GetViewModel gives the view
        /// model.
        /// </summary>
        public string FeatureId
        {
            get
            {
                return ActiLumeWiredMode.FeatureId;
            }
        }

        /// <summary>
        /// Returns a new feature only when a parameter object is given and scriptId equals the
        /// temperature strip script's id; any other id gives null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, dynamic specialParametersObject = null)
        {
            if (specialParametersObject == null)
                return null;

            if (scriptId == FeatureTemperatureStripScript.ScriptId)
                return new ActiLumeWiredModeFeature(commManager, specialParametersObject);

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, dynamic specialParametersObject = null)
        {
            if (specialParametersObject == null)
                return null;

            try
            {
                // Profile id is passed twice, as mode and as extension. A parameter object lacking
                // any of these members raises a binder exception, which gives null.
                return new ActiLumeWiredModeViewModel(ActiLumeWiredMode.FeatureId, ActiLumeWiredMode.ShortName, (int)specialParametersObject.ProfileId,
                (int)specialParametersObject.ProfileCount, (bool)specialParametersObject.FullFunctionality, featureVersion, (int?)specialParametersObject.ProfileId);
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return null;
            }
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            DefaultsApplier.ApplyDefaults(properties, viewModel, readNode);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null,
           PrivilegesData privilegesData = null)
        {
            // The as cast yields null for a view model of any other type, and the handler is then
            // built with null.
            return new WiredModeDataHandler(viewModel as ActiLumeWiredModeViewModel);
        }
    }
}
