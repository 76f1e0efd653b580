/*
 * Plugs the aux power supply feature into the host by reporting its id and creating its script,
 * view model and data handler on request. GetScript returns a bank handler only for the id
 * "BaseScript" and null otherwise. GetViewModel ignores its optional id, name and extra arguments
 * and always uses the feature's own id and short name.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
namespace FeatureAuxPowerSupply
{
    public class FeatureAuxPowerSupply : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.AuxPowerSupply.FeatureId;

        public FeatureScript GetScript(
          string scriptId,
          ICommunicationManager commManager,
          object specialParametersObject = null)
        {
            return scriptId == "BaseScript" ? new AuxPowerSupplyBankHandler(commManager) : (FeatureScript)null;
        }

        public FeatureViewModel GetViewModel(
          int featureVersion,
          string featureId = null,
          string readableName = null,
          object specialParametersObject = null)
        {
            return new AuxPowerSupplyViewModel(FeatureSet.AuxPowerSupply.FeatureId, FeatureSet.AuxPowerSupply.ShortName, featureVersion);
        }

        public void InitializeViewModel(
          IDeviceProperties properties,
          FeatureViewModel viewModel,
          NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(
          FeatureViewModel viewModel,
          IFeatures featureSet = null,
          PrivilegesData privilegesData = null)
        {
            // The handler wraps the given view model; the feature set and privileges arguments are
            // not used.
            return new AuxPowerSupplyDataHandler(viewModel);
        }
    }
}
