/*
 * Writes a minimum dim level into every matching feature entry of a set of devices. RunActivity
 * first checks that a level was requested and that the write device lists both the
 * MinDimLevelOneToTenVolt and ControlsInterfaceSelection features. GetFeatureData then builds one
 * FeatureData at the version the write device reports for that feature. RunActivity pushes that
 * data into each matching feature info in DeviceFeatures. A missing feature or a failed copy
 * stores a step name and message on the activity content and finishes unsuccessfully; otherwise a
 * log-only info event is raised and the activity reports success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ActivitiesInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using Languages;
using Utility;

namespace FeaturesHandler.Activity
{
    public class CreateMinDimLevel1To10VFeatureActivity : ActivitiesInterface.Activity
    {
        /// <summary>
        /// Shared with the caller: it supplies LightLevelToWrite, WriteDevice, ReadDevice and
        /// DeviceFeatures, and receives the step name and message tuples set on failure.
        /// </summary>
        private readonly ICreateMinDimLevel1To10VFeatureActivityContent _activityContent;

        public CreateMinDimLevel1To10VFeatureActivity(ICreateMinDimLevel1To10VFeatureActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name => Strings.LocalizedMessage04;

        protected override void ResetActivity()
        {
            // The step is stored as its enum name string, so a reset puts the content back at
            // Initial.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(CreateMinDimLevel1To10VFeatureActivityStep), CreateMinDimLevel1To10VFeatureActivityStep.Initial));
        }

        protected override void RunActivity()
        {
            var featureVersionOption = _activityContent.LightLevelToWrite;
            // With no level requested, the activity succeeds at once, leaving features untouched
            // and logging nothing.
            if (featureVersionOption == null)
            {
                InvokeDone(new SuccessPurpose());
                return;
            }
            if (!_activityContent.WriteDevice.Features.Exists(x => x.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
            {
                _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(CreateMinDimLevel1To10VFeatureActivityStep), CreateMinDimLevel1To10VFeatureActivityStep.CreateMinDimLevelOneToTenVoltFeature), Languages.Resources.ComponentStrings.FeaturesHandler_Activity_FeatureCompletenessActivity_DimmingFeatureMissing);
                FinishAsUnsuccessful();
                return;
            }
            if (!_activityContent.WriteDevice.Features.Exists(x => x.FeatureId == FeatureSet.ControlsInterfaceSelection.FeatureId))
            {
                // The step name, the message key and format arguments (the message and the
                // feature's long name) are handed to the content for display.
                _activityContent.StepAndGuiMessageParams = new Tuple<string, string, object[]>(
                    Enum.GetName(typeof(CreateMinDimLevel1To10VFeatureActivityStep),
                        CreateMinDimLevel1To10VFeatureActivityStep.CreateMinDimLevelOneToTenVoltFeature),
                    Languages.Resources.ComponentStrings.FeaturesHandler_Content_CreateFeaturesForFirstTimeActivityContent_DimmingInterfaceMissing,
                    new object[]
                    {
                        Languages.Resources.ComponentStrings.FeaturesHandler_Content_CreateFeaturesForFirstTimeActivityContent_DimmingInterfaceMissing,
                        FeatureSet.MinDimLevelOneToTenVolt.LongName
                    });
                FinishAsUnsuccessful();
                return;
            }
            var logContent = new List<string>();
            // The version comes from the write device, so the data built is at the version that
            // device reports.
            var featureVersion = _activityContent.WriteDevice.Features.Find(x => x.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId).FeatureVersion;
            var featureData = GetFeatureData(featureVersion);
            // Only the first matching entry adds a log line, so the log holds at most one version
            // line however many devices match.
            var copyOnceWhenNull = true;
            foreach (var kvp in _activityContent.DeviceFeatures)
            {
                // Each device's feature lists are flattened; SingleOrDefault gives null when a
                // device has no such entry, so that device is skipped, and it throws if a device
                // has more than one.
                var dimmingInterface = kvp.Value.SelectMany(f => f.FeatureInfos).SingleOrDefault(x => x.FeatureSettings.FeatureId.Equals(FeatureSet.MinDimLevelOneToTenVolt.FeatureId));
                if (dimmingInterface != null)
                {
                    if (copyOnceWhenNull)
                    {
                        // The existing entry's id, extension and version are read here, before
                        // SetFeatureData replaces them, so the line shows new data beside what it
                        // overwrites.
                        logContent.Add(string.Format(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_CreateMinDimLevelOneToTenVoltFeature_WeakerVersionMessage, featureData.FeatureId, featureData.FeatureIdExtension, featureData.FeatureVersion) + string.Format(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_CreateMinDimLevelOneToTenVoltFeature_OverwrittenFeatureVersionMessage, dimmingInterface.FeatureSettings.FeatureId, dimmingInterface.FeatureSettings.FeatureIdExtension, dimmingInterface.FeatureSettings.FeatureVersion));
                        copyOnceWhenNull = false;
                    }
                    // A failure stops the loop at this device; entries updated earlier in the loop
                    // are not reverted here.
                    if (!dimmingInterface.DataHandlerFacade.SetFeatureData(featureData, true))
                    {
                        _activityContent.StepAndGuiMessageParams = new Tuple<string, string, object[]>(Enum.GetName(typeof(CreateMinDimLevel1To10VFeatureActivityStep), CreateMinDimLevel1To10VFeatureActivityStep.CreateMinDimLevelOneToTenVoltFeature),
                            Languages.Resources.ComponentStrings.FeaturesHandler_Content_SetFeatureInformationActivityContent_FeatureCopyError,
                            new object[] { Languages.Resources.ComponentStrings.FeaturesHandler_Content_SetFeatureInformationActivityContent_FeatureCopyError, FeatureSet.MinDimLevelOneToTenVolt.LongName });
                        FinishAsUnsuccessful();
                        return;
                    }
                }
            }
            // The header names both devices; if no device matched, logContent is empty and the
            // join adds nothing after the header text.
            InvokeLoggableEvent($"{string.Format(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_CreateMinDimLevelOneToTenVoltFeature_LogDeviceInformation, _activityContent.ReadDevice)}{string.Format(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_CreateMinDimLevelOneToTenVoltFeature_LogWriteDeviceInformation, _activityContent.WriteDevice)}{ Languages.Resources.ComponentStrings.FeaturesHandler_Activity_CreateMinDimLevelOneToTenVoltFeature_InformationFeatureCopyFirstTimeToLogger}{string.Join(Languages.Resources.ComponentStrings.General_SystemPropertyNewLine, logContent.ToArray())}", LoggableEventArgs.Levels.Info, LoggableEventArgs.Type.LogOnly);
            InvokeDone(new SuccessPurpose());
        }

        /// <summary>
        /// Builds a FeatureData with a null id extension and three items, each a one-column,
        /// one-row DataTable named after its item. Example: LightLevelToWrite 20 gives Enabled
        /// true, MinDimLevel 20, EnabledDimToOff false.
        /// </summary>
        private FeatureData GetFeatureData(int featureVersion)
        {
            var featureData = new FeatureData(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, null, featureVersion);
            DataTable datatableEnabled = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
            datatableEnabled.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.Enabled, typeof(bool));
            // RunActivity only calls this after its null check, so on that path this row is true.
            datatableEnabled.Rows.Add(!_activityContent.LightLevelToWrite.Equals(null));
            FeatureItemData itemDataEnabled = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.Enabled,
                FeatureData = datatableEnabled
            };
            DataTable datatableMinDimLevel = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel);
            datatableMinDimLevel.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, typeof(int));
            datatableMinDimLevel.Rows.Add(_activityContent.LightLevelToWrite);
            FeatureItemData itemDataMinimumPercent = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel,
                FeatureData = datatableMinDimLevel
            };
            DataTable datatableDim2OffLevel = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff);
            datatableDim2OffLevel.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff, typeof(bool));
            // Dim-to-off is always written as disabled, whatever the device held before.
            datatableDim2OffLevel.Rows.Add(false);
            FeatureItemData itemDatDim2OffLevel = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff,
                FeatureData = datatableDim2OffLevel
            };
            // Items are keyed by their own names, which is how each one is stored under its
            // feature item name.
            featureData.ItemData.Add(itemDataEnabled.ItemName, itemDataEnabled);
            featureData.ItemData.Add(itemDataMinimumPercent.ItemName, itemDataMinimumPercent);
            featureData.ItemData.Add(itemDatDim2OffLevel.ItemName, itemDatDim2OffLevel);

            return featureData;
        }
    }
}
