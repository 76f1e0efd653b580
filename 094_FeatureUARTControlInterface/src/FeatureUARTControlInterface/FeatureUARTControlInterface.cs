// The plug-in class 083 asks for (FeatureSet.UART), in the plain shape of the
// neighbours' plug-ins (093 FeatureTxPower), handing out this folder's script, view model and data handler.
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureUARTControlInterface
{
    public class FeatureUARTControlInterface : IFeaturePlugin
    {
        /// <summary>The script id the plug-in serves.</summary>
        public const string ScriptId = "UARTControlInterfaceScript";

        public string FeatureId => FeatureSet.UART.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case ScriptId:
                    return new UARTMemoryFeature(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new UARTViewModel(FeatureSet.UART.FeatureId, FeatureSet.UART.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            UARTModelValidator.ValidateModel(viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new UartDataHandler(viewModel);
        }
    }
}
