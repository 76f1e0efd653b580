using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System.Data;
using Utility;

namespace FeatureDipswitch
{
    /// <summary>
    /// Implements the DIPSWITCH feature
    /// </summary>
    public class FeatureDipswitch : IFeaturePlugin
    {
        /// <summary>
        /// DIPSWITCH feature id
        /// </summary>
        public string FeatureId
        {
            get
            {
                return FeatureSet.Dipswitch.FeatureId;
            }
        }

        /// <summary>
        /// Initializes the DipswitchViewModel with the device properties.
        /// </summary>
        /// <param name="properties"></param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            DipswitchViewInitializer.MapProperties(properties, viewModel);
        }

        /// <summary>
        /// Gets the instance of DipswitchViewModel
        /// </summary>
        /// <returns></returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new DipswitchViewModel(FeatureSet.Dipswitch.FeatureId, FeatureSet.Dipswitch.ShortName, featureVersion);
        }

        /// <summary>
        /// Gets the Data Handler class for the DIPSWITCH feature
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new DipswitchDataHandler(viewModel as DipswitchViewModel);
        }

        /// <summary>
        /// Gets the script instance
        /// </summary>
        /// <param name="scriptId"></param>
        /// <returns></returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == StringResources.GetString(25430))
            {
                return new DipswitchBankHandlerV2(commManager);
            }
            else if (scriptId == StringResources.GetString(25508))
            {
                return new DipswitchBankHandler(commManager);
            }
            return null;
        }
    }
}
