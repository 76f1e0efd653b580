/*
 * Serves as the plugin entry point for one feature. It reports the feature's id, builds the view
 * model, and builds a data handler over that view model. It fills the view model from device
 * properties and turns script id strings into new script objects that share the caller's
 * communication manager.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureMinDimLevel1To10V
{
    public class FeatureMinDimLevel1To10V : IFeaturePlugin
    {
        #region IFeaturePlugin Members

        public string FeatureId
        {
            get { return FeatureSet.MinDimLevelOneToTenVolt.FeatureId; }
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, global::Utility.IFeatures featureSet, PrivilegesData privilegesData = null)
        {
            // The `as` cast yields null when the view model is of another type, and that null is
            // passed to the handler.
            var mindimviewModel = viewModel as MinDimLevel1To10VViewModel;

            return new MinDimLevel1To10VDataHandler(mindimviewModel);
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // The id and short name both come from FeatureSet, so only featureVersion from the
            // caller affects the result.
            return new MinDimLevel1To10VViewModel(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, FeatureSet.MinDimLevelOneToTenVolt.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            MinDimLevelFeatureBinder.ApplyDeviceProperties(properties, viewModel);
        }

        public FeatureScript GetScript(string scriptId,
            ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Ids must match exactly, since C# string switches are case-sensitive. Each call
            // creates a new script instance.
            switch (scriptId)
            {
                case "AuthTypeTwoSCAndVerifySCToGear":
                    return new DimmingFeature(commManager);
                case "AuthTypeTwoMCAndVerifyMCToGear":
                    return new CurveSelectionFeature(commManager);
                case "AuthTypeTwoSCAndVerifySCToController":
                    return new DimToOffFeature(commManager);
                case "AuthTypeTwoCCAndVerifyCCToController":
                    return new MinDimLevelBankFeature(commManager);
                case "ApplyOrTransientMinmumValueSettingsDim":
                    return new MinDimLevelSetter(commManager);
                case "StoreAs1To10VMinimumValue":
                    return new FastFadeController(commManager);
                case "ReadMinDimLevel1To10V":
                    return new MinDimLevelController(commManager);
            }

            // For this reference return type, default is null, so an unmatched id returns null.
            return default;
        }

        #endregion
    }
}
