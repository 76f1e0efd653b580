/*
 * Writes one Aoc value into the Aoc feature of every device in the activity content that has one.
 * RunActivity first checks that there is a value and that the write device supports Aoc. It then
 * builds a single FeatureData through GetFeatureData and passes that same instance to each
 * matching feature's data handler. It stops with a failure on the first write that is rejected,
 * and otherwise logs a summary and reports success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ActivitiesInterface;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeaturesHandler.MasterFeatureHandler;
using Languages;
using Utility;

namespace FeaturesHandler.Activity
{
    public class CreateAocFeatureActivity : ActivitiesInterface.Activity
    {
        /// <summary>
        /// Holds the inputs (devices, value, feature lists) and receives the step and GUI message
        /// when the activity fails.
        /// </summary>
        private readonly ICreateAocFeatureActivityContent _activityContent;

        public CreateAocFeatureActivity(ICreateAocFeatureActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            this._activityContent = activityContent;
        }

        public override string Name { get { return Strings.LocalizedMessage03; } }

        protected override void ResetActivity()
        {
            // Stores the step as its enum name string, so resetting puts the content back to
            // "Start".
            this._activityContent.SetCurrentStep(Enum.GetName(typeof(CreateAocFeatureActivityStep), CreateAocFeatureActivityStep.Start));
        }

        protected override void RunActivity()
        {
            // A null value means there is nothing to write, so the activity succeeds without
            // touching any device.
            if (this._activityContent.AocValueToWrite == null)
            {
                this.InvokeDone(new SuccessPurpose());
                return;
            }

            // Fails before any write if the write device's own feature list has no Aoc entry.
            if (this._activityContent.WriteDevice.Features.Exists(x=>x.FeatureId==Utility.FeatureSet.Aoc.FeatureId)==false)
            {
                this._activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(CreateAocFeatureActivityStep) ,CreateAocFeatureActivityStep.Failed), Strings.c2Y.ToString());
                this.FinishAsUnsuccessful();
                return;
            }

            List<string> devicesOverWrittenString = new List<string>();
            
            // Built once and reused for every device, so all devices receive identical table
            // content.
            FeatureData featureData = GetFeatureData();
            bool hasWritten = false;

            foreach (KeyValuePair<IDevice, LinkedList<IMasterFeatureHandler>> deviceFeatures in this._activityContent.DeviceFeatures)
            {
                // Searches the feature infos of all handlers for this device together.
                // SingleOrDefault throws if two of them carry the Aoc id, and returns null (the
                // device is skipped) if none does.
                IFeatureInfo aocFeature = deviceFeatures.Value.SelectMany(f => f.FeatureInfos).SingleOrDefault(x => x.FeatureSettings.FeatureId.Equals(Utility.FeatureSet.Aoc.FeatureId));

                if (aocFeature != null)
                {
                    // Only the first matching device adds a line, so with three matching devices
                    // the list still holds one entry.
                    if (!hasWritten)
                    {
                        devicesOverWrittenString.Add(string.Format(Strings.bjM, featureData.FeatureId, featureData.FeatureIdExtension, featureData.FeatureVersion) + string.Format(Strings.bl1, aocFeature.FeatureSettings.FeatureId, aocFeature.FeatureSettings.FeatureIdExtension, aocFeature.FeatureSettings.FeatureVersion));
                        hasWritten = true;
                    }
                    // A rejected write ends the activity at once. Devices already written earlier
                    // in the loop keep the new data.
                    if (aocFeature.DataHandlerFacade.SetFeatureData(featureData, true) == false)
                    {
                        this._activityContent.StepAndGuiMessageParams = new Tuple<string, string, Object[]>(Enum.GetName(typeof(CreateAocFeatureActivityStep), CreateAocFeatureActivityStep.Failed), Strings.c2e.ToString(), new Object[] { Strings.c2e, FeatureSet.Aoc.LongName });
                        this.FinishAsUnsuccessful();
                        return;
                    }
                }
            }
            // Runs only when every matching write succeeded. If no device matched, the joined list
            // is an empty string.
            this.InvokeLoggableEvent(string.Format(Strings.bmA, this._activityContent.ReadDevice) + string.Format(Strings.bk1, this._activityContent.WriteDevice) + Strings.bl2 + string.Join(Strings.bmB, devicesOverWrittenString.ToArray()), LoggableEventArgs.Levels.Info, LoggableEventArgs.Type.BeforeOverwrite);
            this.InvokeDone(new SuccessPurpose());
        }

        private FeatureData GetFeatureData()
        {
            // The feature data has no extension and version 1.
            FeatureData featureData = new FeatureData(FeatureSet.Aoc.FeatureId, null, 1);
            if (_activityContent.AocValueToWrite != null)
            {
                DataTable aocEnabledTable = new DataTable(Utility.FeatureSet.Aoc.Enabled);
                aocEnabledTable.Columns.Add(Utility.FeatureSet.Aoc.Enabled, typeof(bool));
                // The method already checked for null, so this row is always true.
                aocEnabledTable.Rows.Add(_activityContent.AocValueToWrite != null);
                
                FeatureItemData enabledFeatureItemData = new FeatureItemData { ItemName = Utility.FeatureSet.Aoc.Enabled, FeatureData = aocEnabledTable };
                featureData.ItemData.Add(enabledFeatureItemData.ItemName, enabledFeatureItemData);


                DataTable aocValueTable = new DataTable(Utility.FeatureSet.Aoc.Value);
                aocValueTable.Columns.Add(FeatureSet.Aoc.Value, typeof(int));
                if (_activityContent.AocValueToWrite != null)
                {
                    // The single row holds the value to write under the Value column.
                    aocValueTable.Rows.Add(_activityContent.AocValueToWrite);
                }
                FeatureItemData gmtMinutesFeatureItemData = new FeatureItemData { ItemName = FeatureSet.Aoc.Value, FeatureData = aocValueTable };
                featureData.ItemData.Add(gmtMinutesFeatureItemData.ItemName, gmtMinutesFeatureItemData);
            }
            
            return featureData;
        }
    }
}
