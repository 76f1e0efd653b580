/*
 * Checks that a generic view model exists and is this feature's data type, then passes it on to
 * the typed overload together with the device properties.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

namespace FeatureDali207DC
{
    public static class Dali207DCViewModelInitializer
    {
        public static void Init(IDeviceProperties properties, FeatureViewModel model)
        {
            // A null model is rejected before the cast, so the type-mismatch message can safely
            // read model.FeatureId.
            if (model == null)
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

            var featureModel = model as Dali207DCViewModelData;
            if (featureModel == null)
                throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));

            // Properties that do not implement IPropertiesDali207DC arrive at the overload as null
            // rather than causing an exception.
            Init(properties as IPropertiesDali207DC, featureModel);
        }

        private static void Init(IPropertiesDali207DC properties, Dali207DCViewModelData model)
        {

        }
    }
}
