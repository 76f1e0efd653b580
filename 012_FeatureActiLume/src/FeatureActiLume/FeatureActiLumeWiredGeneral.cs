using System.Collections.Generic;
using CommLayer;
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureActiLume
{
    /// <summary>
    /// Plug-in of the wired ActiLume general settings (083 hands the list of mode profile ids), shaped
    /// like FeatureActiLumeWirelessGeneral.
    /// </summary>
    public class FeatureActiLumeWiredGeneral : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.ActiLumeWiredGeneral.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case "ActiLumeWiredScript":
                    return new ActiLumeWiredScript(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            if (specialParametersObject == null) return null;
            return new ActiLumeWiredGeneralViewModel(FeatureSet.ActiLumeWiredGeneral.FeatureId,
                FeatureSet.ActiLumeWiredGeneral.ShortName, (List<int>)specialParametersObject, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            WiredNodeBinder.ApplyWiredNodeToModel(properties, viewModel, readNode);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new ActiLumeWiredGeneralDataHandler(viewModel as ActiLumeWiredGeneralViewModel);
        }
    }
}
