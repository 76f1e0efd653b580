using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureStepDimming
{
    internal enum ParameterAccessRight : ulong
    {
        OemAccess = 0xFFFF
    }

    /// <summary>
    /// Applies the dim level limits the device gives to the step dimming view model.
    /// </summary>
    internal static class StepDimmingViewModelInitializer
    {
        internal static void Initialize(IDeviceProperties properties, FeatureViewModel model)
        {
            if (model == null)
            {
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            var viewModel = model as StepDimmingViewModelData;
            if (viewModel == null)
            {
                throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
            }

            var limits = properties as IPropertiesStepDimming;
            if (limits == null)
            {
                return;
            }

            SetLimits(viewModel.BiLevelActiveDimLevel, limits.BiMinDimLevel, limits.BiMaxDimLevel);
            SetLimits(viewModel.TriLevelLine1ActiveDimLevel, limits.TriLine1MinDimLevel, limits.TriLine1MaxDimLevel);
            SetLimits(viewModel.TriLevelLine2ActiveDimLevel, limits.TriLine2MinDimLevel, limits.TriLine2MaxDimLevel);
        }

        private static void SetLimits(Parameter<byte> parameter, int? min, int? max)
        {
            if (min != null)
            {
                parameter.Min = (byte)min;
            }
            if (max != null)
            {
                parameter.Max = (byte)max;
            }
        }
    }
}
