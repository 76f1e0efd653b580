/*
 * Plugin entry point from which the host obtains this feature's script, view model and data
 * handler under FeatureSet.DloDls.FeatureId.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDloDls
{
    public class FeatureDloDls : IFeaturePlugin
    {
        #region Public properties

        public string FeatureId
        {
            get { return FeatureSet.DloDls.FeatureId; }
        }

        #endregion

        #region Public methods

        public FeatureScript? GetScript(string scriptId, ICommunicationManager commManager, object? specialParametersObject = null)
        {
            switch (scriptId)
            {
                // Only ScriptDloDls.ID yields a script, a DloDlsScript2, and any other id returns
                // null.
                case ScriptDloDls.ID:
                    return new DloDlsScript2(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string? featureId = null, string? readableName = null, object? specialParametersObject = null)
        {
            // featureId, readableName and the special parameters are ignored, and the id and
            // ShortName always come from FeatureSet.
            return new DloDlsViewModel(FeatureSet.DloDls.FeatureId, FeatureSet.DloDls.ShortName, featureVersion);
        }

        /// <summary>
        /// Nothing is set up here, so the view model keeps the defaults set by its constructor.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode? readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures? featureSet = null, PrivilegesData? privilegesData = null)
        {
            // The as cast passes null to the handler when viewModel is not a DloDlsViewModel.
            return new DloDlsDataHandler(viewModel as DloDlsViewModel);
        }

        #endregion
    }
}
