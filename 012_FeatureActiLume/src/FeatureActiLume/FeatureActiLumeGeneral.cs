/*
 * Plugs the ActiLume general feature into the feature framework by reporting its id, building its
 * script and view model, passing view-model initialisation to ActiLumeViewModelApplier, and
 * wrapping the view model in a data handler. Script and view model are only built when a special
 * parameters object is given; it is passed on as dynamic, so the constructor is chosen at runtime
 * from its real type.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureGenerics;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using FeatureGenerics.Scripts;
using CommLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureActiLume.Scripts;

namespace FeatureActiLume
{
    public class FeatureActiLumeGeneral : IFeaturePlugin
    {
        #region IFeaturePlugin Members
        public string FeatureId => FeatureSet.ActiLumeGeneral.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Without the special parameter object (the full functionality flag) no script is built.
            if ((dynamic)specialParametersObject == null)
                return null;
            switch (scriptId)
            {
                // Only this id is recognised; any other id, null included, falls to the default
                // branch and returns null.
                case "ActiLumeGeneralScript":
                    return new ActiLumeGeneralScript(commManager, (dynamic)specialParametersObject);
                default:
                    return null;
            }

        }
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // Without the special parameter object (the full functionality flag) no view model is built.
            if ((dynamic)specialParametersObject == null)
                return null;
            return new ActiLumeGeneralViewModel(FeatureSet.ActiLumeGeneral.FeatureId, FeatureSet.ActiLumeGeneral.ShortName, (dynamic)specialParametersObject, featureVersion);
        }
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            ActiLumeViewModelApplier.ValidateAndApply(properties, viewModel, readNode);
        }
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast gives null for any other view model type, so the handler then receives
            // null.
            return new ActiLumeGeneralDataHandler(viewModel as ActiLumeGeneralViewModel);
        }
        #endregion
    }
}
