/*
 * Builds the Lcu2070 feature's parts for the host. It creates a view model from the feature set's
 * fixed id and short name, and a data handler that wraps that view model. For one script id only,
 * it also creates a group settings script bound to the given communication manager.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using System;
using Utility;


namespace FeatureLcu2070
{
    public class FeatureLcu2070 : IFeaturePlugin
    {
        #region Properties

        public string FeatureId => FeatureSet.Lcu2070.FeatureId;

        #endregion
        #region Members

        /// <summary>
        /// Any script id other than the one matched below returns null, so callers must check the
        /// result.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, Object specialParametersObject = null)
        {
            if (scriptId == StringTable.kz(12591))
            {
                return new GroupSettingsFeature(commManager);
            }

            return null;
        }

        /// <summary>
        /// The featureId and readableName arguments are ignored, since the id and short name always
        /// come from FeatureSet.Lcu2070.
        /// </summary>
        public FeatureViewModel GetViewModel(Int32 featureVersion, String featureId = null, String readableName = null,
            Object specialParametersObject = null)
        {
            return new Lcu2070ViewModel(FeatureSet.Lcu2070.FeatureId,
                FeatureSet.Lcu2070.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel,
            NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null,
            PrivilegesData privilegesData = null)
        {
            // The as cast passes null to the handler when the view model is not an
            // Lcu2070ViewModel, instead of throwing here.
            return new Lcu2070DataHandler(viewModel as Lcu2070ViewModel);
        }

        #endregion
    }
}
