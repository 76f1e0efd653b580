/*
 * Plugs quick lamp start into the generic feature framework by handing out its script, view model
 * and data handler. GetScript knows a single script id, the fluorescent one. The data handler is
 * built around the view model that GetViewModel creates, because GetDataHandler converts the model
 * it receives to QuickLampStartViewModel.
 */
using System;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using CommLayerInterface;
using Utility;
using CommLayer;

namespace FeatureQuickLampStart
{
    public class FeatureQuickLampStart : IFeaturePlugin
    {
        public string FeatureId
        {
            get { return FeatureSet.QuickLampStart.FeatureId; }
        }

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, Object specialParametersObject = null)
        {
            switch(scriptId)
            {
                case FeatureScriptId.FeatureQuickLampStartFluorescent:
                    return new QuickLampScript(commManager);
                // Any other script id gives null, so callers must be ready for no script.
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, Object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the id and short name always
            // come from FeatureSet.QuickLampStart.
            return new QuickLampStartViewModel(FeatureSet.QuickLampStart.FeatureId, FeatureSet.QuickLampStart.ShortName, featureVersion);
        }

        /// <summary>
        /// Left empty, so nothing is taken from the device properties.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The 'as' conversion gives null when the model is not a QuickLampStartViewModel.
            return new QuickLampDataHandler(viewModel as QuickLampStartViewModel);
        }
    }
}
