/*
 * Checks that a generic feature view model is present and of the dual-channel type, then fills
 * both channel schedules. Step value and maximum dim level come from the device properties when
 * given, otherwise from configured defaults. If the properties are not the dual-channel kind, the
 * model keeps its existing step value. One scene per multiple of the step goes into channel one,
 * and its clone goes into channel two.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureClo;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

namespace FeatureCloDualChannel
{
    public static class CloDualChannelViewModelInitializer
    {
        internal static void Initialize(IDeviceProperties properties, FeatureViewModel model)
        {
            if (model == null)
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

            if (!(model is CloDualChannelViewModelData typedModel))
                throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));

            // The `as` cast yields null for properties of another kind, so the private overload
            // skips all device values.
            Initialize(properties as IPropertiesCloDualChannel, typedModel);
        }

        private static void Initialize(IPropertiesCloDualChannel properties, CloDualChannelViewModelData model)
        {
            int maxDimLevelInBurnin = ConfigValues.ld(13);

            if (properties != null)
            {
                if (properties.BurninHoursClipInterval.HasValue)
                {
                    model.StepValue = properties.BurninHoursClipInterval.Value;
                    // Scene working hours are multiples of this step, so a zero step would put
                    // every scene at zero hours.
                    if (model.StepValue == 0)
                        throw new InvalidOperationException(ResourceStrings.la(22513));
                }
                else
                {
                    model.StepValue = ConfigValues.ld(11);
                }

                if (properties.MaxPowerLevel.HasValue)
                    model.MaxDimLevel = properties.MaxPowerLevel.Value;

                // The burn-in dim cap follows the device's maximum power level when it reports
                // one.
                maxDimLevelInBurnin = properties.MaxPowerLevel.HasValue ? model.MaxDimLevel : ConfigValues.ld(13);
            }

            for (int multipleOfStepValue = ConfigValues.ld(2); multipleOfStepValue < ConfigValues.ld(4); multipleOfStepValue += ConfigValues.ld(0))
            {
                var scene = new CLOScene(model.StepValue, ConfigValues.ld(12), maxDimLevelInBurnin);
                scene.WorkingHours.Value = model.StepValue * multipleOfStepValue;
                scene.DimLevel.Value = ConfigValues.ld(13);
                model.ChannelOneSchedule.Parameters.Add(scene);
                // Channel two receives the clone, not the same scene instance.
                model.ChannelTwoSchedule.Parameters.Add((CLOScene)scene.Clone());
            }
        }
    }
}
