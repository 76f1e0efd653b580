using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using FeatureGenerics;
using FeatureMtpIndoor.Outdoor;

/// <summary>
/// This class is used to gather info from the device and update the view model accordingly.
/// </summary>
internal static class MtpOutdoorValidator
{
    #region Public Functions

    /// <summary>
    /// Determines what type of IDeviceProperties interface were given
    /// and calls the proper function to read the device layer info.
    /// </summary>
    /// <param name="properties">An IDeviceProperties derived interface with info to update the view model</param>
    /// <param name="viewModelToUpdate">The view model to update</param>
    internal static void ValidateAndApply(IDeviceProperties properties, FeatureViewModel viewModelToUpdate)
    {
        // A null view model is reported as ArgumentException rather than ArgumentNullException.
        if (viewModelToUpdate == null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

        // Only MTPOutdoorViewModelData is accepted; any other view model type throws with its
        // FeatureId.
        MTPOutdoorViewModelData model = viewModelToUpdate as MTPOutdoorViewModelData;
        if (model == null)
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, viewModelToUpdate.FeatureId));

        // Properties that do not implement IPropertiesMtpOutdoor become null, and the model is
        // then left unchanged without an error.
        ValidateAndUpdateViewModel(properties as IPropertiesMtpOutdoor, model);
    }

    #endregion // Public Functions

    #region Private Functions

    /// <summary>
    /// Validates properties from IPropertiesMtpOutdoor interface and
    /// updates the MTPOutdoorViewModelData.
    /// </summary>
    /// <param name="properties">An IPropertiesMtpOutdoor with info to update the view model</param>
    /// <param name="model">The view model to update</param>
    private static void ValidateAndUpdateViewModel(IPropertiesMtpOutdoor properties, MTPOutdoorViewModelData model)
    {
        // Check if the views are to be displayed 
        if (properties != null)
        {
            // Update MTP Outdoor Extension
            if(properties.HasLedLightEngines.HasValue)
            {
                // Each device value is applied only when reported; a null nullable leaves the
                // current model value as it is.
                model.HasMTPExtend = properties.HasLedLightEngines.Value;
            }

            // Check Feature Enable
            if (properties.MtpEnabled.HasValue)
            {
                // Update Feature Enable
                model.FeatureEnabled = properties.MtpEnabled.Value;
            }
        }
    }
    #endregion // Private Functions
}
