/*
 * Fills a dipswitch view model from device properties on the Get path, then rebuilds the model's
 * schedule so that it holds one DipswitchScene made from the resulting values. The internal entry
 * point checks that the generic FeatureViewModel is present and is a DipswitchViewModelData, then
 * hands off to a private overload that takes the properties as IPropertiesDipswitch. That overload
 * copies each property that has a value into the model. It supplies fallbacks for missing default
 * current settings and leaves any field with neither a value nor a fallback at whatever the model
 * already held. The scene is then built from the model's fields rather than from the properties
 * directly, so it reflects both newly copied and previously held values.
 */
#region Using Directives

using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureDipswitch;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

#endregion

/// <summary>
/// A class to adapt the dipswitch feature properties to the feature view model; used for the Get path
/// </summary>
static internal class DipswitchViewInitializer {

    #region Public Methods

    /// <summary>
    /// Adapts accessible feature properties to FeatureViewModel
    /// </summary>
    /// <param name="properties">Device properties</param>
    /// <param name="model">The concrete view model to populate</param>
    static internal void MapProperties(IDeviceProperties properties, FeatureViewModel model) {
        // Validate the arguments

        if (model == null) {
            // A null model is reported as an ArgumentException rather than a null reference. The
            // properties argument is not checked at all: if it is null or not an
            // IPropertiesDipswitch, the as cast on the hand-off below passes null, and the private
            // overload then skips copying and only rebuilds the schedule.
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The as cast yields null instead of throwing, so a model of another feature type reaches
        // the explicit InvalidCastException below, whose message is formatted with the model's
        // FeatureId.
        DipswitchViewModelData realViewModel = model as DipswitchViewModelData;

        if (realViewModel == null) {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // Use the concrete viewmodel adapter

        MapProperties(properties as IPropertiesDipswitch, realViewModel);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Adapts accessible feature properties to DipswitchViewModelData
    /// </summary>
    /// <param name="properties">Device properties</param>
    /// <param name="model">The concrete view model to populate</param>
    static void MapProperties(IPropertiesDipswitch properties, DipswitchViewModelData model) {

        //---
        // Modify the properties if we got some values from the properties
        //---

        if (properties != null) {
            // Each nullable property is copied only when it has a value, so the int cast never
            // sees null; a property without a value leaves the model's field unchanged.
            if (properties.NrOfProgDipswitchSettings != null) {
                model.NrOfProgDipswitchSettings = (int) properties.NrOfProgDipswitchSettings; 
            }

            if (properties.AocMinCurrent != null) {
                model.AocMinCurrent = (int) properties.AocMinCurrent;
            }

            if (properties.AocMaxCurrent != null) {
                model.AocMaxCurrent = (int) properties.AocMaxCurrent;
            }

            // Setting 0 falls back to AocMinCurrent when the device gives no default of its own;
            // for example, with DefaultCurrentSetting0 absent and AocMinCurrent 150, the model
            // gets 150. If both are absent, the field keeps its earlier value.
            if (properties.DefaultCurrentSetting0 != null) {
                model.DefaultCurrentSetting0 = (int) properties.DefaultCurrentSetting0;
            } else if (properties.AocMinCurrent != null) {
                model.DefaultCurrentSetting0 = (int) properties.AocMinCurrent;
            }

            // Settings 1 through 15 fall back to AocMaxCurrent instead; for example,
            // DefaultCurrentSetting1 absent and AocMaxCurrent 700 gives 700, while a present
            // DefaultCurrentSetting1 of 350 wins regardless of the maximum. The fallback reads the
            // property, not the model, so a maximum held only in the model from an earlier call is
            // not used.
            if (properties.DefaultCurrentSetting1 != null) {
                model.DefaultCurrentSetting1 = (int) properties.DefaultCurrentSetting1;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting1 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting2 != null) {
                model.DefaultCurrentSetting2 = (int) properties.DefaultCurrentSetting2;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting2 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting3 != null) {
                model.DefaultCurrentSetting3 = (int) properties.DefaultCurrentSetting3;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting3 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting4 != null) {
                model.DefaultCurrentSetting4 = (int) properties.DefaultCurrentSetting4;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting4 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting5 != null) {
                model.DefaultCurrentSetting5 = (int) properties.DefaultCurrentSetting5;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting5 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting6 != null) {
                model.DefaultCurrentSetting6 = (int) properties.DefaultCurrentSetting6;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting6 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting7 != null) {
                model.DefaultCurrentSetting7 = (int) properties.DefaultCurrentSetting7;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting7 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting8 != null) {
                model.DefaultCurrentSetting8 = (int) properties.DefaultCurrentSetting8;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting8 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting9 != null) {
                model.DefaultCurrentSetting9 = (int) properties.DefaultCurrentSetting9;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting9 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting10 != null) {
                model.DefaultCurrentSetting10 = (int) properties.DefaultCurrentSetting10;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting10 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting11 != null) {
                model.DefaultCurrentSetting11 = (int) properties.DefaultCurrentSetting11;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting11 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting12 != null) {
                model.DefaultCurrentSetting12 = (int) properties.DefaultCurrentSetting12;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting12 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting13 != null) {
                model.DefaultCurrentSetting13 = (int) properties.DefaultCurrentSetting13;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting13 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting14 != null) {
                model.DefaultCurrentSetting14 = (int) properties.DefaultCurrentSetting14;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting14 = (int) properties.AocMaxCurrent;
            }

            if (properties.DefaultCurrentSetting15 != null) {
                model.DefaultCurrentSetting15 = (int) properties.DefaultCurrentSetting15;
            } else if (properties.AocMaxCurrent != null) {
                model.DefaultCurrentSetting15 = (int) properties.AocMaxCurrent;
            }
        }

        //---
        // Add the default scene to the parameters
        //---

        // First clear the parameters
        model.Schedule.Parameters.Clear();

        // Parameters were cleared just above, so repeated calls replace the scene instead of
        // adding another one. This part runs even when properties was null, building the scene
        // from whatever the model's fields currently hold.
        DipswitchScene parameterSet;

        // FeatureVersion selects the scene's shape. Version 0 passes the minimum, the maximum and
        // all sixteen default settings. Any other version passes the minimum, the maximum and only
        // settings 0 to 7, so settings 8 to 15 copied above do not reach the scene for those
        // versions.
        if (model.FeatureVersion == 0) {
            parameterSet = new DipswitchScene(model.AocMinCurrent, model.AocMaxCurrent,
                model.DefaultCurrentSetting0,
                model.DefaultCurrentSetting1,
                model.DefaultCurrentSetting2,
                model.DefaultCurrentSetting3,
                model.DefaultCurrentSetting4,
                model.DefaultCurrentSetting5,
                model.DefaultCurrentSetting6,
                model.DefaultCurrentSetting7,
                model.DefaultCurrentSetting8,
                model.DefaultCurrentSetting9,
                model.DefaultCurrentSetting10,
                model.DefaultCurrentSetting11,
                model.DefaultCurrentSetting12,
                model.DefaultCurrentSetting13,
                model.DefaultCurrentSetting14,
                model.DefaultCurrentSetting15);
        } else {
            parameterSet = new DipswitchScene(model.AocMinCurrent, model.AocMaxCurrent,
                model.DefaultCurrentSetting0,
                model.DefaultCurrentSetting1,
                model.DefaultCurrentSetting2,
                model.DefaultCurrentSetting3,
                model.DefaultCurrentSetting4,
                model.DefaultCurrentSetting5,
                model.DefaultCurrentSetting6,
                model.DefaultCurrentSetting7);
        }

        // The scene is added as the first entry, which is the index-0 scene that
        // ModelValidators.RepairInvalidParameters later reads and repairs.
        model.Schedule.Parameters.Add(parameterSet);
    }

    #endregion

}
