/*
 * Plugs the read-only ComBox variant into the host, following the same pattern as FeatureComBox
 * but with its own feature id. It hands out a ComBoxReadOnlyViewModel, a ComBoxReadOnlyDataHandler
 * and a ComBoxDeviceInfoScript. InitializeViewModel does nothing.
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
    public class FeatureComBoxReadOnly : IFeaturePlugin
    {
        #region IFeaturePlugin

        public string FeatureId => FeatureSet.ComBoxReadOnly.FeatureId;

        /// <summary>
        /// Ignores its id, name and special-parameter arguments and uses the
        /// FeatureSet.ComBoxReadOnly values instead.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new ComBoxReadOnlyViewModel(FeatureSet.ComBoxReadOnly.FeatureId, FeatureSet.ComBoxReadOnly.ShortName, featureVersion, null);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // A view model of another type reaches the handler as null through the as cast.
            return new ComBoxReadOnlyDataHandler(viewModel as ComBoxReadOnlyViewModel);
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Answers the same script id as the writable plugin, but with a device-info script;
            // other ids get null.
            if (scriptId == ScriptId.GetCld_ControlOutputMapping)
            {
                return new ComBoxDeviceInfoScript(commManager);
            }

            return null;
        }

        #endregion
    }
}
