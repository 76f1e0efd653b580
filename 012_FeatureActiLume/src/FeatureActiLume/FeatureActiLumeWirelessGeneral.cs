/*
 * Plugs the wireless general feature into the host through IFeaturePlugin, creating a script, a
 * view model and a data handler for FeatureSet.ActiLumeWirelessGeneral and applying its defaults.
 * GetDataHandler casts its argument with as, so a view model of another type reaches the handler
 * as null.
 */
using Utility;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Scripts;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using NetworkLayout;
using FeatureActiLume.ViewModel;

namespace FeatureActiLume
{
    public class FeatureActiLumeWirelessGeneral : IFeaturePlugin
    {
        public string FeatureId
        {
            get { return FeatureSet.ActiLumeWirelessGeneral.FeatureId; }
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, dynamic specialParametersObject = null)
        {
            // The script is chosen by a literal id and needs no parameters object, so unlike
            // GetViewModel this still returns a script when that object is null. Any other id
            // gives null.
            switch (scriptId)
            {
                case "ActiLumeWirelessGeneralScript":
                    return new ActiLumeGeneralFeatureScript(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, dynamic specialParametersObject = null)
        {
            if (specialParametersObject == null) return null;
            // The whole parameters object (the list of mode profile ids) is handed on, unlike the
            // wired scene feature which passes selected members.
            return new ActiLumeWirelessGeneralViewModel(FeatureSet.ActiLumeWirelessGeneral.FeatureId, 
                                                        FeatureSet.ActiLumeWirelessGeneral.ShortName, specialParametersObject, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Defaults are applied by WirelessDeviceApplier rather than ActiLumeDefaultsApplier,
            // with readNode passed on even when it is null.
            WirelessDeviceApplier.ApplyWirelessGeneral(properties, viewModel, readNode);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = default, PrivilegesData privilegesData = null)
        {
            return new ActiLumeWirelessGeneralDataHandler(viewModel as ActiLumeWirelessGeneralViewModel);
        }
    }
}
