/*
 * Checks a user's chosen features against the features a device offers, and reports which related
 * features must be added or fixed. Two public overloads feed a private coordinator. The
 * coordinator runs the controls-interface-selection checks first. It runs the override-conflict
 * check only for older save data, then the interface-selection checks. Each check builds its own
 * output list, and the coordinator merges these lists and removes duplicates. The only shared
 * state is the static read-only ID lists, so calls need no particular order.
 */
using FeatureControlsInterfaceSelection;
using FeatureDynadimmer;
using FeatureDynadimmerDualChannel;
using FeatureGenerics.ViewModel;
using FeatureInterfaceSelection;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeaturesHandler
{
    public static class FeatureCompletenessValidation
    {
        /// <summary>
        /// Save-data versions below this value get the override-conflict check and versions at or
        /// above it skip it; for example, version 10 runs it and version 11 does not.
        /// </summary>
        private const int SAVE_DATA_VERSION_WITH_IMPROVED_INTERFACE_SELECTION_OVERRIDE_CHANGES = 11;

        /// <summary>
        /// If the device offers InterfaceSelection but the chosen features leave it out, any chosen
        /// feature from this list makes InterfaceSelection a required missing feature.
        /// </summary>
        private static readonly List<string> _interfaceSelectionSupportedFeatures = new List<string>()
        {
           FeatureSet.AmpDimLed.FeatureId,
           FeatureSet.DynadimLed.FeatureId,
           FeatureSet.LineSwitch.FeatureId,
           FeatureSet.MinDimLevelOneToTenVolt.FeatureId
        };

        /// <summary>
        /// Plays the same role as the list above, but for ControlsInterfaceSelection, and it holds
        /// a different set of feature IDs.
        /// </summary>
        private static readonly List<string> _controlsInterfaceSelectionSupportedFeatures = new List<string>()
        {
            FeatureSet.AmpDim.FeatureId,
            FeatureSet.CodedMains.FeatureId,
            FeatureSet.Dynadim.FeatureId,
            FeatureSet.DynadimmerDualChannel.FeatureId,
            FeatureSet.LineSwitch.FeatureId,
            FeatureSet.MinDimLevelOneToTenVolt.FeatureId
        };

        /// <summary>
        /// Takes no save-data version, so the override-conflict check is never run on this path.
        /// </summary>
        public static bool VerifyFeatureCompleteness(List<IFeatureInfo> featuresInfos, List<IFeatureInfo> deviceFeaturesInfos, out List<string> missingRelatedFeatures)
        {
            return VerifyFeatureCompleteness(featuresInfos, deviceFeaturesInfos, out missingRelatedFeatures, false);
        }

        /// <summary>
        /// Converts the file version into the override-conflict flag; for example,
        /// featureFileVersion 7 gives true because 7 &lt; 11.
        /// </summary>
        public static bool VerifyFeatureCompleteness(List<IFeatureInfo> featuresInfos, List<IFeatureInfo> deviceFeaturesInfos, out List<string> missingRelatedFeatures, int featureFileVersion)
        {
            return VerifyFeatureCompleteness(featuresInfos, deviceFeaturesInfos, out missingRelatedFeatures, featureFileVersion < SAVE_DATA_VERSION_WITH_IMPROVED_INTERFACE_SELECTION_OVERRIDE_CHANGES);
        }

        /// <summary>
        /// Each step ANDs its result into isOk with &amp;=, which does not short-circuit on bool,
        /// so every later check still runs after a failure and all missing IDs are collected.
        /// </summary>
        private static bool VerifyFeatureCompleteness(List<IFeatureInfo> featuresInfos, List<IFeatureInfo> deviceFeaturesInfos, out List<string> missingRelatedFeatures, bool validateOverrideConflicts)
        {
            missingRelatedFeatures = new List<string>();
            // This check adds the controls-selected interface and the enabled override interfaces
            // when they are known features that have not been chosen.
            bool isOk = IsOkControlsInterfaceSelectionMissingRelatedFeatures(featuresInfos, out List<string> missingControlsInterfaceSelectionToFixList);
            missingRelatedFeatures.AddRange(missingControlsInterfaceSelectionToFixList);

            isOk &= IsOkControlsInterfaceSelectionSupportedFeatures(featuresInfos, deviceFeaturesInfos, out List<string> missingControlsInterfaceSelectionList);
            missingRelatedFeatures.AddRange(missingControlsInterfaceSelectionList);

            if (validateOverrideConflicts)
            {
                // Only older save data reaches this check: it compares Dynadim,
                // DynadimmerDualChannel and CodedMains override settings with the controls
                // selection.
                isOk &= IsOkMissingRelatedFeatures(featuresInfos, out List<string> missingConflictedFeaturesList);
                missingRelatedFeatures.AddRange(missingConflictedFeaturesList);
            }

            isOk &= VerifyInterfaceSelectionCompleteness(featuresInfos, deviceFeaturesInfos, out List<string> moreMissingRelatedFeatures);

            missingRelatedFeatures.AddRange(moreMissingRelatedFeatures);

            // Several checks can report the same ID; for example, Dynadim and CodedMains conflicts
            // each add ControlsInterfaceSelection, and Distinct keeps a single copy.
            missingRelatedFeatures = missingRelatedFeatures.Distinct().ToList();

            return isOk;
        }

        /// <summary>
        /// Runs the three InterfaceSelection checks in turn, with the same non-short-circuit AND
        /// and list concatenation as the coordinator.
        /// </summary>
        private static bool VerifyInterfaceSelectionCompleteness(List<IFeatureInfo> featuresInfos, List<IFeatureInfo> deviceFeaturesInfos, out List<string> missingRelatedFeatures)
        {
            missingRelatedFeatures = new List<string>();
            bool isOk = IsOkInterfaceSelectionSupportedFeatures(featuresInfos, deviceFeaturesInfos, out List<string> missingInterfaceSelectionList);
            missingRelatedFeatures.AddRange(missingInterfaceSelectionList);

            isOk &= IsInterfaceSelectionFeatureSelectedWithMissingRelatedFeatures(featuresInfos, deviceFeaturesInfos, out List<string> missingToFixList);
            missingRelatedFeatures.AddRange(missingToFixList);

            isOk &= IsOkInterfaceSelectionMissingRelatedFeatures(featuresInfos, out List<string> missingInterfaceSelectionToFixList);
            missingRelatedFeatures.AddRange(missingInterfaceSelectionToFixList);

            return isOk;
        }

        /// <summary>
        /// Returns true when either list is null, the device lacks InterfaceSelection, or the user
        /// already chose it. Otherwise the first supported feature found adds InterfaceSelection
        /// once and returns false.
        /// </summary>
        private static bool IsOkInterfaceSelectionSupportedFeatures(List<IFeatureInfo> featuresInfos, List<IFeatureInfo> deviceFeaturesInfos, out List<string> missingRelatedFeatures)
        {
            missingRelatedFeatures = new List<string>();

            if (!(featuresInfos is null || deviceFeaturesInfos is null) &&
                deviceFeaturesInfos.Any(x => x.Feature.FeatureId == FeatureSet.InterfaceSelection.FeatureId) &&
                featuresInfos.All(x => x.Feature.FeatureId != FeatureSet.InterfaceSelection.FeatureId))
            {
                // Returns on the first match, so at most one ID is ever added, however many
                // supported features are chosen.
                foreach (IFeatureInfo featureInfo in featuresInfos)
                {
                    if (_interfaceSelectionSupportedFeatures.Contains(featureInfo.Feature.FeatureId))
                    {
                        missingRelatedFeatures.Add(FeatureSet.InterfaceSelection.FeatureId);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors the InterfaceSelection check, but for ControlsInterfaceSelection and its own
        /// supported-feature list.
        /// </summary>
        private static bool IsOkControlsInterfaceSelectionSupportedFeatures(List<IFeatureInfo> featuresInfos, List<IFeatureInfo> deviceFeaturesInfos, out List<string> missingRelatedFeatures)
        {
            missingRelatedFeatures = new List<string>();

            if (!(deviceFeaturesInfos is null || featuresInfos is null) &&
                deviceFeaturesInfos.Any(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId) &&
                featuresInfos.All(x => x.Feature.FeatureId != FeatureSet.ControlsInterfaceSelection.FeatureId))
            {
                foreach (IFeatureInfo featureInfo in featuresInfos)
                {
                    if (_controlsInterfaceSelectionSupportedFeatures.Contains(featureInfo.Feature.FeatureId))
                    {
                        missingRelatedFeatures.Add(FeatureSet.ControlsInterfaceSelection.FeatureId);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Only does work when ControlsInterfaceSelection is chosen and its view model has the
        /// expected type. In every other case the fresh list is empty and the method returns true.
        /// </summary>
        private static bool IsOkMissingRelatedFeatures(List<IFeatureInfo> featuresInfos, out List<string> missingRelatedFeatures)
        {
            missingRelatedFeatures = new List<string>();

            if (featuresInfos is null || !featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId))
            {
                return missingRelatedFeatures.Count == 0;
            }

            IFeatureInfo controlsInterfaceSelectionFeatureInfo = featuresInfos.First(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId);
            if (!(controlsInterfaceSelectionFeatureInfo.ViewModel is ControlsInterfaceSelectionViewModel controlsViewModel))
            {
                return missingRelatedFeatures.Count == 0;
            }

            // The selected index must be a valid position in AvailableInterfaces.Parameters. The
            // Name of that entry is compared with feature IDs.
            string selectedInterfaceFeatureId = controlsViewModel.AvailableInterfaces.Parameters[controlsViewModel.SelectedInterface.Value].Name;
            // ToList materializes the enabled override keys once, so each of the three helpers
            // below sees the same snapshot.
            IEnumerable<string> enabledOverridenInterfaces = controlsViewModel.OverrideInterfacesFeaturesWithValues.Where(x => x.Value).Select(x => x.Key).ToList();

            // A conflict reports both the feature and ControlsInterfaceSelection, since the
            // problem can be fixed on either side.
            if (featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.Dynadim.FeatureId))
            {
                IFeatureInfo dynadimFeatureInfo = featuresInfos.First(x => x.Feature.FeatureId == FeatureSet.Dynadim.FeatureId);
                if (!IsOkDynadimDynaPowerMissingRelatedFeatures(dynadimFeatureInfo, selectedInterfaceFeatureId, enabledOverridenInterfaces))
                {
                    missingRelatedFeatures.Add(FeatureSet.Dynadim.FeatureId);
                    missingRelatedFeatures.Add(FeatureSet.ControlsInterfaceSelection.FeatureId);
                }
            }

            // This uses the same rule as the Dynadim block above, applied to
            // DynadimmerDualChannel.
            if(featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.DynadimmerDualChannel.FeatureId))
            {
                IFeatureInfo dynadimMCDynaPowerFeatureInfo = featuresInfos.First(x => x.Feature.FeatureId == FeatureSet.DynadimmerDualChannel.FeatureId);
                if (!IsOkDynadimMCDynaPowerMissingRelatedFeatures(dynadimMCDynaPowerFeatureInfo, selectedInterfaceFeatureId, enabledOverridenInterfaces))
                {
                    missingRelatedFeatures.Add(FeatureSet.DynadimmerDualChannel.FeatureId);
                    missingRelatedFeatures.Add(FeatureSet.ControlsInterfaceSelection.FeatureId);
                }
            }

            // This uses the same rule again, applied to CodedMains; the three blocks are
            // independent, so all three can fail together.
            if(featuresInfos.Any(x=>x.Feature.FeatureId==FeatureSet.CodedMains.FeatureId))
            {
                IFeatureInfo codedMainsFeatureInfo = featuresInfos.First(x => x.Feature.FeatureId == FeatureSet.CodedMains.FeatureId);
                if(!IsOkCodedMainsMissingRelatedFeatures(codedMainsFeatureInfo, selectedInterfaceFeatureId, enabledOverridenInterfaces))
                {
                    missingRelatedFeatures.Add(FeatureSet.CodedMains.FeatureId);
                    missingRelatedFeatures.Add(FeatureSet.ControlsInterfaceSelection.FeatureId);
                }
            }

            return missingRelatedFeatures.Count == 0;
        }

        /// <summary>
        /// This is the OK rule. When the selected interface is Dynadim, the feature's override flag
        /// must match whether any override interface is enabled. When any other interface is
        /// selected, the flag must be off. For example, if the flag is on, Dynadim is selected and
        /// there are no overrides, the result is false. A view model of another type counts as OK.
        /// </summary>
        private static bool IsOkDynadimDynaPowerMissingRelatedFeatures(IFeatureInfo dynadimFeature, string selectedInterfaceFeatureId, IEnumerable<string> enabledOverridenInterfaces)
        {
            if(dynadimFeature.ViewModel is DynadimmerViewModel viewModel)
            {
                if (viewModel.OverrideEnabled.Value)
                {
                    if (object.Equals(selectedInterfaceFeatureId, FeatureSet.Dynadim.FeatureId))
                    {
                        if (enabledOverridenInterfaces.Any())
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                // Override is off here: a conflict exists only when Dynadim is the selected
                // interface and overrides are enabled anyway.
                if (object.Equals(selectedInterfaceFeatureId, FeatureSet.Dynadim.FeatureId) && enabledOverridenInterfaces.Any())
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// This has the same truth table as the Dynadim helper, keyed on DynadimmerDualChannel and
        /// its OverrideEnabled flag.
        /// </summary>
        private static bool IsOkDynadimMCDynaPowerMissingRelatedFeatures(IFeatureInfo dynadimMCFeature, string selectedInterfaceFeatureId, IEnumerable<string> enabledOverridenInterfaces)
        {
            if(dynadimMCFeature.ViewModel is DynadimmerDualChannelViewModel viewModel)
            {
                if (viewModel.OverrideEnabled.Value)
                {
                    if (object.Equals(selectedInterfaceFeatureId, FeatureSet.DynadimmerDualChannel.FeatureId))
                    {
                        if (enabledOverridenInterfaces.Any())
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                if (object.Equals(selectedInterfaceFeatureId, FeatureSet.DynadimmerDualChannel.FeatureId) && enabledOverridenInterfaces.Any())
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// This has the same truth table once more, keyed on CodedMains. Its view model exposes the
        /// flag as Override rather than OverrideEnabled.
        /// </summary>
        private static bool IsOkCodedMainsMissingRelatedFeatures(IFeatureInfo codedMainsFeature, string selectedInterfaceFeatureId, IEnumerable<string> enabledOverridenInterfaces)
        {
            if(codedMainsFeature.ViewModel is FeatureCodedMains.CodedMainsViewModel viewModel)
            {
                if (viewModel.Override.Value)
                {
                    if (object.Equals(selectedInterfaceFeatureId, FeatureSet.CodedMains.FeatureId))
                    {
                        if (enabledOverridenInterfaces.Any())
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                if (object.Equals(selectedInterfaceFeatureId, FeatureSet.CodedMains.FeatureId) && enabledOverridenInterfaces.Any())
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// When DynadimLed is chosen with neither LineSwitch nor MinDimLevelOneToTenVolt, this asks
        /// for one of them if the device offers it. LineSwitch takes priority, and at most one ID
        /// is reported.
        /// </summary>
        private static bool IsInterfaceSelectionFeatureSelectedWithMissingRelatedFeatures(List<IFeatureInfo> featuresInfos, List<IFeatureInfo> deviceFeaturesInfos, out List<string> missingRelatedFeatures)
        {
            missingRelatedFeatures = new List<string>();

            if (featuresInfos is null || deviceFeaturesInfos is null)
            {
                return true;
            }

            // Skips the check when DynadimLed is absent or when one of its two companions is
            // already chosen.
            if (!featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.DynadimLed.FeatureId) ||
                featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.LineSwitch.FeatureId || x.Feature.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
            {
                return true;
            }

            // Checked before MinDimLevelOneToTenVolt, so a device offering both yields only
            // LineSwitch.
            if (deviceFeaturesInfos.Any(x => x.Feature.FeatureId == FeatureSet.LineSwitch.FeatureId))
            {
                missingRelatedFeatures.Add(FeatureSet.LineSwitch.FeatureId);
                return false;
            }

            if (deviceFeaturesInfos.Any(x => x.Feature.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
            {
                missingRelatedFeatures.Add(FeatureSet.MinDimLevelOneToTenVolt.FeatureId);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true unless InterfaceSelection is chosen with an InterfaceSelectionViewModel. In
        /// that case the selected index decides which feature is required.
        /// </summary>
        private static bool IsOkInterfaceSelectionMissingRelatedFeatures(List<IFeatureInfo> featuresInfos, out List<string> missingRelatedFeatures)
        {
            missingRelatedFeatures = new List<string>();

            if (!(featuresInfos is null) && featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.InterfaceSelection.FeatureId))
            {
                IFeatureInfo interfaceSelectionFeatureInfo = featuresInfos.First(x => x.Feature.FeatureId == FeatureSet.InterfaceSelection.FeatureId);
                if (interfaceSelectionFeatureInfo.ViewModel is InterfaceSelectionViewModel viewModel)
                {
                    // Passed by ref so the helper adds directly to this method's out list.
                    return IsOkInterfaceSelectionOverridesConflicts(viewModel, featuresInfos, ref missingRelatedFeatures);
                }
            }

            return true;
        }

        /// <summary>
        /// Maps the selected interface index to a required feature: 1 needs
        /// MinDimLevelOneToTenVolt, 2 needs DynadimLed, 4 needs AmpDimLed and 5 needs LineSwitch.
        /// Any other index, including 0 and 3, requires nothing and returns true.
        /// </summary>
        private static bool IsOkInterfaceSelectionOverridesConflicts(InterfaceSelectionViewModel viewModel, List<IFeatureInfo> featuresInfos, ref List<string> missingRelatedFeatures)
        {
            int selectedInterfaceIndex = viewModel.SelectedInterface.Value;

            switch (selectedInterfaceIndex)
            {
                case 1:
                    // All() over an empty feature list is true, so an empty selection with index 1
                    // still reports MinDimLevelOneToTenVolt as missing.
                    if (featuresInfos.All(x => x.Feature.FeatureId != FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
                    {
                        missingRelatedFeatures.Add(FeatureSet.MinDimLevelOneToTenVolt.FeatureId);
                        return false;
                    }
                    break;

                case 2:
                    if (featuresInfos.All(x => x.Feature.FeatureId != FeatureSet.DynadimLed.FeatureId))
                    {
                        missingRelatedFeatures.Add(FeatureSet.DynadimLed.FeatureId);
                        return false;
                    }
                    break;

                case 4:
                    if (featuresInfos.All(x => x.Feature.FeatureId != FeatureSet.AmpDimLed.FeatureId))
                    {
                        missingRelatedFeatures.Add(FeatureSet.AmpDimLed.FeatureId);
                        return false;
                    }
                    break;

                case 5:
                        if (featuresInfos.All(x => x.Feature.FeatureId != FeatureSet.LineSwitch.FeatureId))
                        {
                            missingRelatedFeatures.Add(FeatureSet.LineSwitch.FeatureId);
                            return false;
                        }
                        break;
            }

            return true;
        }

        /// <summary>
        /// Unlike the other checks, this one does not stop at the first problem. It collects the
        /// selected interface and every enabled override interface that is missing, then reports
        /// failure if any were found.
        /// </summary>
        private static bool IsOkControlsInterfaceSelectionMissingRelatedFeatures(List<IFeatureInfo> featuresInfos, out List<string> missingRelatedFeatures)
        {
            missingRelatedFeatures = new List<string>();

            if (!(featuresInfos is null) && featuresInfos.Any(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId))
            {
                IFeatureInfo controlsInterfaceSelectionFeatureInfo = featuresInfos.First(x => x.Feature.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId);

                if (controlsInterfaceSelectionFeatureInfo.ViewModel is ControlsInterfaceSelectionViewModel viewModel)
                {
                    // The selected index must be within Parameters. The entry's Name is then
                    // treated as a candidate feature ID.
                    string selectedInterfaceFeatureId = viewModel.AvailableInterfaces.Parameters[viewModel.SelectedInterface.Value].Name;

                    // A null long name means the interface name is not a known feature ID, so it
                    // cannot be demanded as a missing feature.
                    if (FeatureSet.GetLongNameByFeatureId(selectedInterfaceFeatureId) != null && !featuresInfos.Any(x => x.Feature.FeatureId == selectedInterfaceFeatureId))
                    {
                        missingRelatedFeatures.Add(selectedInterfaceFeatureId);
                    }

                    // Override interfaces are checked only when the view model reports override
                    // functionality. Otherwise only the selected interface counts.
                    if (viewModel.HasOverrideFunctionality)
                    {
                        // Keeps only overrides whose flag is true. Their keys are feature IDs to
                        // look up, and each key is checked once here.
                        IEnumerable<string> enabledOverridenInterfaces = viewModel.OverrideInterfacesFeaturesWithValues.Where(x => x.Value).Select(x => x.Key);

                        foreach (string enabledOverridenInterface in enabledOverridenInterfaces)
                        {
                            if (FeatureSet.GetLongNameByFeatureId(enabledOverridenInterface) != null)
                            {
                                if (!featuresInfos.Any(x => x.Feature.FeatureId == enabledOverridenInterface))
                                {
                                    missingRelatedFeatures.Add(enabledOverridenInterface);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A ControlsInterfaceSelection entry whose view model has another type is
                    // accepted without checks.
                    return true;
                }
            }

            // The result is true exactly when nothing was added above, so the return value and the
            // list always agree.
            return missingRelatedFeatures.Count == 0;
        }
    }
}
