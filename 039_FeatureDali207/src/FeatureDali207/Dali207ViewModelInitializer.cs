/*
 * Checks that a generic feature view model is a non-null Dali207ViewModelData, throwing
 * ArgumentException for null and InvalidCastException for any other type, then hands it with the
 * properties to a typed overload.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using System;
using FeatureGenerics;

namespace FeatureDali207
{
    public static class Dali207ViewModelInitializer
    {
        public static void Init(IDeviceProperties properties, FeatureViewModel model)
        {
            if (model == null)
            {
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            var dali207Model = model as Dali207ViewModelData;

            if (dali207Model == null)
            {
                throw new InvalidCastException(
                    string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
            }

            // The as cast yields null when properties is not IPropertiesDali207, and that null is
            // passed on unchecked.
            var dali207properties = properties as IPropertiesDali207;

            Init(dali207properties, dali207Model);
        }

        private static void Init(IPropertiesDali207 properties, Dali207ViewModelData model)
        {
        }
    }
}
