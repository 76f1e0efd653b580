using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureControlsInterfaceSelection
{
    public class FeatureControlsInterfaceSelectionPlugin : IFeaturePlugin
    {
        #region IFeaturePlugin

        public string FeatureId => FeatureSet.ControlsInterfaceSelection.FeatureId;

        /// <summary>
        /// Script ids are the script class names the data handler accepts; an unknown id returns null.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case nameof(ControlsInterfaceFeature):
                    return new ControlsInterfaceFeature(commManager);
                case nameof(ControlsInterfaceSelectionFeature):
                    return new ControlsInterfaceSelectionFeature(commManager);
                case nameof(ControlsInterfaceFeature2):
                    return new ControlsInterfaceFeature2(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new ControlsInterfaceSelectionViewModel(FeatureSet.ControlsInterfaceSelection.FeatureId, FeatureSet.ControlsInterfaceSelection.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new FeatureControlsInterfaceSelectionHandler(viewModel as ControlsInterfaceSelectionViewModel);
        }

        #endregion
    }
}
