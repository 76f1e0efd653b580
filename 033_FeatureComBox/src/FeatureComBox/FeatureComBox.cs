/*
 * Plugs the ComBox feature into the host. It supplies a ComBoxViewModel with the feature's fixed
 * id and short name, a ComBoxDataHandler for that model, and a ComBoxMemoryController for the
 * control-output mapping script. InitializeViewModel does nothing, so a view model keeps whatever
 * its constructor set.
 */
using CommLayer;

using DeviceLayerInterface;

using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;

using NetworkLayout;

using Utility;

namespace FeatureComBox
{
    public class FeatureComBox : IFeaturePlugin
    {
        #region IFeaturePlugin

        public string FeatureId => FeatureSet.ComBox.FeatureId;

        /// <summary>
        /// Only the GetCld_ControlOutputMapping id yields a script; every other id returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == ScriptId.GetCld_ControlOutputMapping)
            {
                return new ComBoxMemoryController(commManager);
            }

            return null;
        }

        /// <summary>
        /// The featureId, readableName and specialParametersObject arguments are ignored in favour
        /// of the FeatureSet.ComBox values.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new ComBoxViewModel(FeatureSet.ComBox.FeatureId, FeatureSet.ComBox.ShortName, featureVersion, null);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // A view model of another type becomes null through the as cast and is passed on as
            // null.
            return new ComBoxDataHandler(viewModel as ComBoxViewModel);
        }

        #endregion
    }
}
