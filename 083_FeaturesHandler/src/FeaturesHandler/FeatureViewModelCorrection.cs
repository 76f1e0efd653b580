/*
 * Adjusts feature view models and validates feature settings when a device's features are
 * configured, with most of the work tied to the controls interface selection feature.
 * ApplyCorrection and PerformInterfaceSelectionValidation change the view models in place, so
 * callers see the changed HasEnabled, FeatureEnabled, override and selected-interface values on
 * the same IFeatureInfo objects. The validation methods return true for a valid setup; on failure
 * they return false and fill the out parameters with a feature id and a message. A null device
 * makes every validation pass, except that PerformCCSValidation can still reject an interface that
 * is neither 'No dimming' nor 'DALI', after its own device check.
 */
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeatureControlsInterfaceSelection;
using FeatureDynadimmer;
using FeatureDynadimmerDualChannel;
using FeatureGenerics.ViewModel;
using FeatureCodedMains;
using Utility;

namespace FeaturesHandler
{
    /// <summary>
    /// Holds no state of its own, so each call works only on the lists and device passed in.
    /// </summary>
    public static class FeatureViewModelCorrection
    {
        /// <summary>
        /// The five feature ids whose own enable switch is hidden, and whose override is handed to
        /// interface selection, when a controls interface selection feature is present.
        /// CorrectCCSUIIfNoDimming uses the same list to switch those features back on as toggles
        /// but set them to disabled.
        /// </summary>
        private static readonly List<string> _controlsInterfaceSelectionSupportedFeatures =
            new List<string>
                {
                    FeatureSet.LineSwitch.FeatureId,
                    FeatureSet.AmpDim.FeatureId,
                    FeatureSet.Dynadim.FeatureId,
                    FeatureSet.DynadimmerDualChannel.FeatureId,
                    FeatureSet.CodedMains.FeatureId
                };

        /// <summary>
        /// Compared with string.Equals, so a configured interface matches only when it has exactly
        /// this case and spelling.
        /// </summary>
        private const string IFS_NO_DIMMING = "No dimming";
        private const string IFS_DALI = "DALI";

        /// <summary>
        /// Runs the three UI corrections in a fixed order, and each one first checks for a controls
        /// interface selection feature in the list. The first two only touch flags, while the third
        /// changes the selected interface.
        /// </summary>
        public static void ApplyCorrection(List<IFeatureInfo> featuresInfos)
        {
            CorrectCCSUI(featuresInfos);
            CorrectMinDimLevelUI(featuresInfos);
            CorrectBasicTuningUI(featuresInfos);
        }

        /// <summary>
        /// Checks only the single-channel Dynadimmer settings. The out values are set to empty
        /// first and then set again by the inner call.
        /// </summary>
        public static bool PerformValidation(IDevice device, List<IFeatureInfo> featureInfos, out string invalidFeatureId, out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;

            return PerformDynadimValidation(device, featureInfos, out invalidFeatureId, out errorMessage);
        }

        /// <summary>
        /// Same shape as PerformValidation, but it checks the dual channel Dynadimmer settings
        /// instead.
        /// </summary>
        public static bool PerformMCValidation(IDevice device, List<IFeatureInfo> featureInfos, out string invalidFeatureId, out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;
            return PerformDynadimDualChannelValidation(device, featureInfos, out invalidFeatureId, out errorMessage);
        }

        /// <summary>
        /// Performs the control interface validation.
        /// </summary>
        /// <param name="device">The device being configured.</param>
        /// <param name="featureInfos">Information about features included to the device.</param>
        /// <param name="configuredInterface">The configured interface.</param>
        /// <param name="invalidFeatureId">In case of invalid configuration here should be returned the id of feature which needs correction.</param>
        /// <param name="errorMessage">Validation error message that will be logged and shown to the user.</param>
        /// <returns>True if validation was successful. Else returns false.</returns>
        public static bool PerformInterfaceSelectionValidation(
            IDevice device, 
            List<IFeatureInfo> featureInfos, 
            string configuredInterface, 
            out string invalidFeatureId, 
            out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;

            // The UI corrections run only when the device itself lists the interface selection
            // feature, so a null device skips them and goes straight to validation.
            if (device != null && device.Features.Any(f => f.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)))
            {
                CorrectCCSUI(featureInfos);
                CorrectMinDimLevelUI(featureInfos);
            }

            // configuredInterface must not be null, since PerformCCSValidation calls Equals on it
            // whenever the feature list holds an interface selection feature.
            return PerformCCSValidation(device, featureInfos, configuredInterface, out invalidFeatureId, out errorMessage);
        }

        private static void CorrectCCSUI(List<IFeatureInfo> featuresInfos)
        {
            // Without an interface selection entry in the list, no view model is changed.
            if (featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId))
            {
                foreach (var feature in featuresInfos.Where(x => _controlsInterfaceSelectionSupportedFeatures.Contains(x.Feature.FeatureId)))
                {
                    // Hides the feature's own enable toggle, because the chosen interface decides
                    // whether the feature is used.
                    feature.ViewModel.HasEnabled = false;

                    // Only the three view model types below carry an override flag. LineSwitch and
                    // AmpDim entries get only the HasEnabled change above.
                    var dynadimVm = feature.ViewModel as DynadimmerViewModelData;
                    if (dynadimVm != null)
                    {
                        dynadimVm.HasOverride = false;
                        dynadimVm.OverrideHandledByInterfaceSelection = true;
                    }

                    var dynadimDualChannelVm = feature.ViewModel as DynadimmerDualChannelViewModelData;
                    if (dynadimDualChannelVm != null)
                    {
                        dynadimDualChannelVm.HasOverride = false;
                        dynadimDualChannelVm.OverrideHandledByInterfaceSelection = true;
                    }

                    var codedMainsVm = feature.ViewModel as CodedMainsViewModelData;
                    if (codedMainsVm != null)
                    {
                        codedMainsVm.HasOverride = false;
                        codedMainsVm.OverrideHandledByInterfaceSelection = true;
                    }
                }
            }
        }

        private static void CorrectMinDimLevelUI(List<IFeatureInfo> featuresInfos)
        {
            // Only a version 3 view model of the 1-10 V minimum dim level feature is adjusted. If
            // no such entry is found, nothing happens.
            var minDimLevelFeature = featuresInfos.FirstOrDefault(x => x.Feature.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId && x.ViewModel.FeatureVersion == 3);
            if (minDimLevelFeature != null)
            {
                var ccsEnabled = featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId);
                // The enable toggle is shown only when no interface selection feature is in the
                // list, so this also turns the toggle back on once that feature is gone.
                minDimLevelFeature.ViewModel.HasEnabled = ccsEnabled == false;
            }
        }

        private static void CorrectBasicTuningUI(List<IFeatureInfo> featuresInfos)
        {
            var ccsEnabled = featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId);
            if (ccsEnabled)
            {
                var hasLineSwitch = featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.LineSwitch.FeatureId);
                if (hasLineSwitch)
                {
                    // First cannot fail here, because ccsEnabled has already proven that such an
                    // entry exists.
                    var controlsInterfaceVm = featuresInfos.First(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId).ViewModel as ControlsInterfaceSelectionViewModel;

                    // Looks up the available interface whose name equals the LineSwitch feature
                    // id. When the view model is null or has no such entry, the selection is left
                    // as it was.
                    var lineSwitchInterface = ((ControlsInterfaceSelectionViewModelData)controlsInterfaceVm)?.AvailableInterfaces.Parameters.FirstOrDefault(p => p.Name.Equals(FeatureSet.LineSwitch.FeatureId));
                    if (lineSwitchInterface != null)
                    {
                        // Selects by position in AvailableInterfaces.Parameters, so the index
                        // comes from that same list. For example, if the LineSwitch entry is the
                        // third parameter, index 2 is passed.
                        controlsInterfaceVm.SetSelectedInterface(
                            controlsInterfaceVm.AvailableInterfaces.Parameters
                            .IndexOf(lineSwitchInterface), null);
                    }
                }
            }
        }

        private static bool PerformCCSValidation(
            IDevice device,
            List<IFeatureInfo> featureInfos,
            string configuredInterface,
            out string invalidFeatureId,
            out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;

            // With no interface selection feature in the list, any configured interface is
            // accepted.
            if (featureInfos.Any(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId))
            {
                // 'No dimming' and 'DALI' have their own checks that also look at the device's
                // node type. Every other name is checked only against the list of available
                // interfaces.
                if (configuredInterface.Equals(IFS_NO_DIMMING))
                {
                    return PerformCCSNoDimmingValidation(device, featureInfos, out invalidFeatureId, out errorMessage);
                }

                if (configuredInterface.Equals(IFS_DALI))
                {
                    return PerformCCSDaliValidation(device, featureInfos, out invalidFeatureId, out errorMessage);
                }

                var ciViewModel = featureInfos.First(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId).ViewModel as ControlsInterfaceSelectionViewModel;
                // The name check needs both a view model of the expected type and a device that
                // lists the feature. If either is missing, the method falls through and returns
                // true.
                if (ciViewModel != null && device != null && device.Features.Any(f => f.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)))
                {
                    // For example, configuring "X" when the available names are "No dimming" and
                    // "DALI" gives the message "Incompatible interface selected: X".
                    if (ciViewModel.AvailableInterfaces.Parameters.Any(p => p.Name.Equals(configuredInterface)))
                    {
                        return true;
                    }

                    invalidFeatureId = FeatureSet.ControlsInterfaceSelection.FeatureId;
                    errorMessage = $"Incompatible interface selected: {configuredInterface}";
                    return false;
                }
            }

            return true;
        }

        private static bool PerformCCSNoDimmingValidation(IDevice device, List<IFeatureInfo> featureInfos, out string invalidFeatureId, out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;

            if (device == null)
            {
                return true;
            }

            // PerformCCSValidation has already found an interface selection entry in featureInfos,
            // so the First call below always finds one.
            if (device.Features.Any(f => f.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)))
            {
                var ciViewModel = featureInfos.First(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId).ViewModel as ControlsInterfaceSelectionViewModel;
                // A view model of another type is not checked and passes.
                if (ciViewModel == null || ciViewModel.AvailableInterfaces.Parameters.Any(p => p.Name.Equals(IFS_NO_DIMMING)))
                {
                    return true;
                }

                invalidFeatureId = FeatureSet.ControlsInterfaceSelection.FeatureId;
                errorMessage = "The 'No dimming' interface is not available for this device";
                return false;
            }

            // When the device does not list interface selection, node type 1 is rejected with an
            // error message, but invalidFeatureId stays empty. The message calls this a Mains
            // node.
            if ((int)device.Node.Type == 1)
            {
                errorMessage = $"{FeatureSet.ControlsInterfaceSelection.FeatureId} can not be added " +
                               "to Mains node when IFS is set to 'No dimming'";
                return false;
            }

            // On the accepted path, the supported features are made toggleable but switched off,
            // after which the method returns true.
            CorrectCCSUIIfNoDimming(featureInfos);
            return true;
        }

        private static bool PerformCCSDaliValidation(IDevice device, List<IFeatureInfo> featureInfos, out string invalidFeatureId, out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;

            if (device == null)
            {
                return true;
            }

            // Mirrors the 'No dimming' check, but looks for 'DALI' among the available interface
            // names.
            if (device.Features.Any(f => f.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)))
            {
                var ciViewModel = featureInfos.First(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId).ViewModel as ControlsInterfaceSelectionViewModel;
                if (ciViewModel == null || ciViewModel.AvailableInterfaces.Parameters.Any(p => p.Name.Equals(IFS_DALI)))
                {
                    return true;
                }

                invalidFeatureId = FeatureSet.ControlsInterfaceSelection.FeatureId;
                errorMessage = "The 'DALI' interface is not available for this device";
                return false;
            }

            // This branch rejects only node type 1, as the No dimming path does. It sets an error
            // message but leaves invalidFeatureId empty.
            if ((int)device.Node.Type == 1)
            {
                errorMessage = $"{FeatureSet.ControlsInterfaceSelection.FeatureId} can not be added " +
                               "to Mains node when IFS is set to 'DALI'";
                return false;
            }

            // Applies the same reset of the supported features as the 'No dimming' path.
            CorrectCCSUIIfNoDimming(featureInfos);
            return true;
        }

        private static void CorrectCCSUIIfNoDimming(List<IFeatureInfo> featureInfos)
        {
            // Touches only entries whose id is in the supported list, and leaves all other
            // features unchanged.
            foreach (var featureData in featureInfos)
            {
                var commonData = featureData.ViewModel;
                if (_controlsInterfaceSelectionSupportedFeatures.Contains(featureData.Feature.FeatureId))
                {
                    commonData.HasEnabled = true;
                    commonData.FeatureEnabled = false;
                }
            }
        }

        /// <summary>
        /// Passes when there is no device or no Dynadimmer entry, and uses only the first
        /// Dynadimmer entry if the list holds more than one.
        /// </summary>
        private static bool PerformDynadimValidation(IDevice device, List<IFeatureInfo> featureInfos, out string invalidFeatureId, out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;

            if (device == null)
            {
                return true;
            }

            if (featureInfos.Any(x => x.Feature.FeatureId == FeatureSet.Dynadim.FeatureId) == false)
            {
                return true;
            }

            var dynadimVm = featureInfos.First(x => x.Feature.FeatureId == FeatureSet.Dynadim.FeatureId).ViewModel as DynadimmerViewModel;
            // Fails when the entry's view model is not a DynadimmerViewModel, because its
            // time-based settings cannot be read.
            if (dynadimVm == null)
            {
                invalidFeatureId = FeatureSet.Dynadim.FeatureId;
                errorMessage = "Dynadimmer settings are not available";
                return false;
            }

            // TimeBased.Value and TimeBasedType must agree. For example, true with Disabled fails,
            // and the message shows 'True' as formatted by string.Format.
            if (dynadimVm.TimeBased.Value && dynadimVm.TimeBasedType == DynadimTimeBased.Disabled)
            {
                invalidFeatureId = FeatureSet.Dynadim.FeatureId;
                errorMessage = string.Format("Dynadimmer time based setting '{0}' does not match the time based type", dynadimVm.TimeBased.Value);
                return false;
            }

            // The opposite mismatch, false with Enabled, also fails. Any other TimeBasedType value
            // is not checked against the flag.
            if (dynadimVm.TimeBased.Value == false && dynadimVm.TimeBasedType == DynadimTimeBased.Enabled)
            {
                invalidFeatureId = FeatureSet.Dynadim.FeatureId;
                errorMessage = string.Format("Dynadimmer time based setting '{0}' does not match the time based type", dynadimVm.TimeBased.Value);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the same steps as PerformDynadimValidation, but uses the dual channel feature
        /// id, view model type and messages.
        /// </summary>
        private static bool PerformDynadimDualChannelValidation(IDevice device, List<IFeatureInfo> featureInfos, out string invalidFeatureId, out string errorMessage)
        {
            invalidFeatureId = string.Empty;
            errorMessage = string.Empty;

            if (device == null)
            {
                return true;
            }

            if (featureInfos.Any(x => x.Feature.FeatureId == FeatureSet.DynadimmerDualChannel.FeatureId) == false)
            {
                return true;
            }

            var dualChannelVm = featureInfos.First(x => x.Feature.FeatureId == FeatureSet.DynadimmerDualChannel.FeatureId).ViewModel as DynadimmerDualChannelViewModel;
            if (dualChannelVm == null)
            {
                invalidFeatureId = FeatureSet.DynadimmerDualChannel.FeatureId;
                errorMessage = "Dual channel Dynadimmer settings are not available";
                return false;
            }

            // For example, TimeBased true with TimeBasedType Disabled returns false and reports
            // the dual channel feature id.
            if (dualChannelVm.TimeBased.Value && dualChannelVm.TimeBasedType == DynadimTimeBased.Disabled)
            {
                invalidFeatureId = FeatureSet.DynadimmerDualChannel.FeatureId;
                errorMessage = string.Format("Dual channel Dynadimmer time based setting '{0}' does not match the time based type", dualChannelVm.TimeBased.Value);
                return false;
            }

            // TimeBased false with TimeBasedType Enabled fails in the same way. When neither
            // mismatch applies, the method reaches the final return true.
            if (dualChannelVm.TimeBased.Value == false && dualChannelVm.TimeBasedType == DynadimTimeBased.Enabled)
            {
                invalidFeatureId = FeatureSet.DynadimmerDualChannel.FeatureId;
                errorMessage = string.Format("Dual channel Dynadimmer time based setting '{0}' does not match the time based type", dualChannelVm.TimeBased.Value);
                return false;
            }

            return true;
        }
    }
}
