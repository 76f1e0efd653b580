/*
 * Exposes the step dimming feature to the feature framework through IFeaturePlugin, supplying its
 * script, view model, view model initializer and data handler. The view model from GetViewModel is
 * the kind GetDataHandler expects, since the handler wraps only a StepDimmingViewModel.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureStepDimming
{
    public class FeatureStepDimming : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.StepDimming.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                // Only the script ID "FSD" is recognised; any other ID, including null, falls to
                // default and returns null.
                case "FSD":
                    return new StepDimmingFeature(commManager);
                default:
                    return null;
            }
        }

        public FeatureViewModel GetViewModel(
          int featureVersion,
          string featureId = null,
          string readableName = null,
          object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the ID and short name always
            // come from FeatureSet.StepDimming.
            StepDimmingViewModel dimmingViewModel = new StepDimmingViewModel(FeatureSet.StepDimming.FeatureId, FeatureSet.StepDimming.ShortName, featureVersion);
            return dimmingViewModel;
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // readNode is not used; initialization is left wholly to the static initializer.
            StepDimmingViewModelInitializer.Initialize(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(
          FeatureViewModel viewModel,
          IFeatures featureSet = null,
          PrivilegesData privilegesData = null)
        {
            // The 'as' cast yields null rather than throwing for any other view model type, so the
            // handler is then built with null.
            return new StepDimmingDataHandler(viewModel as StepDimmingViewModel);
        }
    }
}
