using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;


namespace FeatureBurnIn
{
    /********************************************************
    * Class:			FeatureBurnIn
    * 
    * Description:		It holds FeatureId. Also defines script classes
    *                  creation. It is the core file of the Feature Plug-In.
    ********************************************************/
    /// <summary>
    /// Implements IFeaturePlugin from FeatureGenerics to provide Burn In Feature access.
    /// </summary>
    public class FeatureBurnIn : IFeaturePlugin
    {
        #region Properties

        /// <summary>
        ///
        /// See IFeaturePlugin.
        ///
        /// </summary>
        public string FeatureId => FeatureSet.BurnIn.FeatureId;

        #endregion Properties

        #region Methods

        /// <summary>
        ///
        /// Script constructions for Burn In Feature.
        /// 
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case FeatureScriptStrings.BurnInScriptId:
                    {
                        return new BurnInController(commManager);
                    }
                default:
                    {
                        // Null means no Script found for scriptId
                        return null;
                    }
            }
        }

        /// <summary>
        ///
        /// See IFeaturePlugin.
        ///
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new BurnInViewModel(FeatureSet.BurnIn.FeatureId, FeatureSet.BurnIn.ShortName, featureVersion);
        }

        /// <summary>
        ///
        /// See IFeaturePlugin.
        ///
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        /// <summary>
        ///
        /// See IFeaturePlugin.
        ///
        /// </summary>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new BurnInDataHandler(viewModel as BurnInViewModel);
        }

        #endregion Methods
    }
}
