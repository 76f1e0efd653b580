/*
 * Moves one dimming feature's settings between its view model and three other forms: a FeatureData
 * record made of named single-row DataTables, device read responses, and device write payloads.
 * GetFeatureData exports the model into a record. SetFeatureData does the reverse: it first lets
 * MinDimLevelConversion adapt the record, then fills a clone of the model, so the live model
 * changes only if the caller takes the result. ReadConfiguration and ReadEnabled queue device
 * reads whose answers arrive in HandleFeatureDataReceived and land in TempModel, while
 * WriteConfiguration and WriteEnabled pack the model's values into bytes for the device. The
 * model's Has flags decide which items are exported, imported, read and written, and feature
 * version 0xc changes how dim-to-off and fade times are laid out in the record.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureMinDimLevel1To10V;
using Utility;

/// <summary>
/// Implements IFileDataHandler for file import and export and overrides the base's device read,
/// write and receive hooks; every device call goes through ExecuteReadWriteFunction together with
/// the item name that later identifies the response.
/// </summary>
internal class MinDimLevel1To10VDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Binds the handler to the MinDimLevelOneToTenVolt feature set; the model passed here is what
    /// the typed Model and TempModel properties cast back from.
    /// </summary>
    public MinDimLevel1To10VDataHandler(MinDimLevel1To10VViewModel model) : base(model, FeatureSet.MinDimLevelOneToTenVolt)
    { }

    /// <summary>
    /// Typed view of the model that is exported and written to the device; the cast assumes the
    /// base holds a MinDimLevel1To10VViewModelData.
    /// </summary>
    private MinDimLevel1To10VViewModelData Model => (MinDimLevel1To10VViewModelData)base.Model;
    /// <summary>
    /// Typed view of the model that HandleFeatureDataReceived fills from device responses; those
    /// responses are written only here, never into Model.
    /// </summary>
    private MinDimLevel1To10VViewModelData TempModel => (MinDimLevel1To10VViewModelData)base.TempModel;

    public bool IsDataValidForSaving()
    {
        // The same validity check that GetFeatureData repeats before exporting.
        return base.Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Identity and version come from the model, so the record is stamped with the model's
        // feature version even when export is refused below.
        FeatureData result = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);

        // An invalid model still yields a FeatureData with identity and version but no items,
        // returned after the error message is raised.
        if (Model.IsValid == false)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string script = null;
            InvokeErrorMessage(errorMessage, script);
            return result;
        }

        if (base.Model.HasEnabled)
        {
            DataTable table = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
            DataColumn column = table.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.Enabled, typeof(bool));
            table.Rows.Add(base.Model.FeatureEnabled);
            FeatureItemData itemData = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.Enabled,
                FeatureData = table
            };
            result.ItemData.Add(itemData.ItemName, itemData);
        }

        // The minimum dim level is exported unconditionally as an int column; LoadModelData treats
        // it as the one mandatory item when a record is loaded back.
        DataTable minDimLevelTable = new DataTable();
        minDimLevelTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, typeof(int));
        minDimLevelTable.Rows.Add(Model.LightLevel.Value);
        FeatureItemData minDimLevelItemData = new FeatureItemData
        {
            ItemName = FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel,
            FeatureData = minDimLevelTable
        };
        result.ItemData.Add(minDimLevelItemData.ItemName, minDimLevelItemData);


        if (Model.HasCurveSelection)
        {
            DataTable curveSelectionTable = new DataTable();
            // Stored as a byte column, so SetFeatureData unboxes it with a byte cast and an int
            // cast there would fail.
            curveSelectionTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, typeof(byte));
            curveSelectionTable.Rows.Add(Model.CurveSelection.Value);
            FeatureItemData curveSelectionItemData = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.CurveSelection,
                FeatureData = curveSelectionTable
            };
            result.ItemData.Add(curveSelectionItemData.ItemName, curveSelectionItemData);
        }

        if (Model.HasDimToOff)
        {
            // From feature version 0xc onward the dim-to-off flag and the fade times are split
            // into two items, DimToOffValues and FadeOnOffValues; below 0xc all three share one
            // DimToOffValues row. SetFeatureData chooses the layout the same way.
            if (base.Model.FeatureVersion >= 0xc)
            {
                DataTable dimToOffValuesTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues);

                dimToOffValuesTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff, typeof(bool));
                dimToOffValuesTable.Rows.Add(Model.EnabledDimToOff.Value);

                FeatureItemData dimToOffValuesItemData = new FeatureItemData
                {
                    ItemName = FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues,
                    FeatureData = dimToOffValuesTable
                };
                result.ItemData.Add(dimToOffValuesItemData.ItemName, dimToOffValuesItemData);

                if (Model.HasFadeOnFadeOff)
                {
                    DataTable fadeOnOffTimeTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.FadeOnOffValues);

                    // Fade times are stored in the record as text: the byte codes held by the
                    // model are looked up in FadeTimeDefaults, so both codes must be keys of that
                    // dictionary or the indexer throws KeyNotFoundException.
                    Dictionary<byte, string> fadeTimeDefaults = MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults;
                    string fadeOnTime = fadeTimeDefaults[Model.FadeOnTime.Value];
                    string fadeOffTime = fadeTimeDefaults[Model.FadeOffTime.Value];

                    fadeOnOffTimeTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime, typeof(string));
                    fadeOnOffTimeTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime, typeof(string));
                    fadeOnOffTimeTable.Rows.Add(fadeOnTime, fadeOffTime);

                    FeatureItemData fadeOnOffTimeItemData = new FeatureItemData
                    {
                        ItemName = FeatureSet.MinDimLevelOneToTenVolt.FadeOnOffValues,
                        FeatureData = fadeOnOffTimeTable
                    };
                    result.ItemData.Add(fadeOnOffTimeItemData.ItemName, fadeOnOffTimeItemData);

                }
            }
            else
            {
                // Pre-0xc layout: a single row holding the flag plus both fade times as text, the
                // shape the else branch of SetFeatureData reads back.
                DataTable dimOffTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues);

                dimOffTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff, typeof(bool));
                dimOffTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime, typeof(string));
                dimOffTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime, typeof(string));

                Dictionary<byte, string> fadeTimeDefaults = MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults;
                string fadeOnTime = fadeTimeDefaults[Model.FadeOnTime.Value];
                string fadeOffTime = fadeTimeDefaults[Model.FadeOffTime.Value];

                dimOffTable.Rows.Add(Model.EnabledDimToOff.Value, fadeOnTime, fadeOffTime);

                FeatureItemData dimOffItemData = new FeatureItemData
                {
                    ItemName = FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues,
                    FeatureData = dimOffTable
                };
                result.ItemData.Add(dimOffItemData.ItemName, dimOffItemData);
            }
        }

        if (Model.HasFastFade)
        {
            DataTable fastFadeTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues);

            fastFadeTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledFastFade, typeof(bool));
            fastFadeTable.Rows.Add(Model.EnabledFastFade.Value);

            FeatureItemData fastFadeItemData = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues,
                FeatureData = fastFadeTable
            };
            result.ItemData.Add(fastFadeItemData.ItemName, fastFadeItemData);
        }

        if (Model.HasDimOffThreshold)
        {
            // The threshold is exported as one of two string constants rather than as the model's
            // number: zero maps to DimOff_05 and any non-zero value maps to DimOff_10.
            DataTable dimToOffTimeTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues);
            dimToOffTimeTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues, typeof(string));

            if (Convert.ToBoolean(Model.EnabledDimtoOffthreshold) == false)
            {
                dimToOffTimeTable.Rows.Add(FeatureSet.MinDimLevelOneToTenVolt.DimOff_05);
            }
            else
            {
                dimToOffTimeTable.Rows.Add(FeatureSet.MinDimLevelOneToTenVolt.DimOff_10);
            }

            FeatureItemData dimToOffTimeItemData = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues,
                FeatureData = dimToOffTimeTable
            };
            result.ItemData.Add(dimToOffTimeItemData.ItemName, dimToOffTimeItemData);
        }

        // Exported only when the flag equals exactly 1, while the device read and write methods
        // below test for any non-zero value; the level and its enable flag become two separate int
        // items.
        if (Model.HasMinDimCurrentLevel == 1)
        {
            DataTable enableMinDimCurrentLevelTable = new DataTable();

            DataTable minDimCurrentLevelTable = new DataTable();

            minDimCurrentLevelTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel, typeof(int));
            minDimCurrentLevelTable.Rows.Add(Model.MinDimCurrentLevel.Value);
            FeatureItemData minDimCurrentLevelItemData = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel,
                FeatureData = minDimCurrentLevelTable
            };
            result.ItemData.Add(minDimCurrentLevelItemData.ItemName, minDimCurrentLevelItemData);


            enableMinDimCurrentLevelTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel, typeof(int));
            enableMinDimCurrentLevelTable.Rows.Add(Model.EnableMinDimCurrentLevel.Value);
            FeatureItemData enableMinDimCurrentLevelItemData = new FeatureItemData
            {
                ItemName = FeatureSet.MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel,
                FeatureData = enableMinDimCurrentLevelTable
            };
            result.ItemData.Add(enableMinDimCurrentLevelItemData.ItemName, enableMinDimCurrentLevelItemData);
        }
        return result;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // The target version is the model's, not the record's; ConvertData is handed this value,
        // and every later version check in this method tests it rather than data.FeatureVersion.
        int featureVersion = Model.FeatureVersion;
        IFeatureConversion featureDataToModelConverter = new MinDimLevelConversion();

        // When the converter accepts the record, an exception is the only way conversion stops the
        // load; it is reported as LoadedDataIsNotValid and the method returns null.
        if (featureDataToModelConverter.ConversionPossible(data, featureVersion))
        {
            List<string> errorMessageList = new List<string>();
            try
            {
                featureDataToModelConverter.ConvertData(data, featureVersion, errorMessageList);
            }
            catch (Exception)
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                return null;
            }

        }
        else
        {
            // When the converter declines, every branch returns null and only the message differs:
            // a version 8 record, or a pre-0xc record for a model at 0xc or later, is reported as
            // invalid data, and anything else as an unsupported version.
            if (data.FeatureVersion == 8)
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                return null;
            }
            else if (Model.FeatureVersion >= 0xc && data.FeatureVersion <= 0xb)
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                return null;
            }
            else
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion), null);
            }
            return null;
        }


        // Loading fills a clone, so a rejected or failing load leaves the current model as it was;
        // on success the clone itself is returned as the new view model.
        var newModel = (MinDimLevel1To10VViewModelData)base.Model.Clone();
        
        if (!LoadModelData(data, newModel))
        {
            return null;
        }

        //read minDimLevel
        FeatureItemData itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel];
        // No presence check is needed because LoadModelData has already rejected records without
        // this item; the value is unboxed as int, matching the column type GetFeatureData writes.
        newModel.LightLevel.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel];

        // Optional items are read only when the record contains them and the model supports them;
        // otherwise the clone keeps the value it copied from the current model.
        if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.Enabled))
        {
            if (base.Model.HasEnabled)
            {
                //read enabled
                itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.Enabled];
                newModel.FeatureEnabled = (bool)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.Enabled];
            }
        }

        if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection))
        {
            if (Model.HasCurveSelection)
            {
                //read curve selection
                itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection];
                newModel.CurveSelection.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.CurveSelection];
            }
        }

        // Mirrors the layout split in GetFeatureData, keyed on the model's version and not on
        // data.FeatureVersion.
        if (featureVersion >= 0xc)
        {
            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues))
            {
                if (Model.HasDimToOff)
                {
                    //read enabled dimtooff
                    itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues];
                    newModel.EnabledDimToOff.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff];
                }
            }

            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.FadeOnOffValues))
            {
                if (Model.HasFadeOnFadeOff)
                {
                    Dictionary<byte, string> fadeTimeDefaults = MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults;
                    //read fade ontime
                    itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.FadeOnOffValues];
                    //convert text to lower case before comparison - old devices might have uppercase data
                    string fadeOnTime = itemData.FeatureData.Rows[0].Field<string>(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime).ToLower(CultureInfo.InvariantCulture);
                    // FirstOrDefault returns a default KeyValuePair when no text matches, so an
                    // unrecognised fade time loads as code 0 instead of throwing; for example,
                    // stored text equal to no FadeTimeDefaults value gives FadeOnTime 0.
                    newModel.FadeOnTime.Value = fadeTimeDefaults.FirstOrDefault(x => x.Value.ToLower(CultureInfo.InvariantCulture) == fadeOnTime).Key;
                    //read fade offtime
                    string fadeOffTime = itemData.FeatureData.Rows[0].Field<string>(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime).ToLower(CultureInfo.InvariantCulture);
                    newModel.FadeOffTime.Value = fadeTimeDefaults.FirstOrDefault(x => x.Value.ToLower(CultureInfo.InvariantCulture) == fadeOffTime).Key;
                }
            }
        }
        else
        {
            // In the old layout a single DimToOffValues row carries the flag and both fade times,
            // and the times are decoded in the same way as in the branch above.
            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues))
            {
                if (Model.HasDimToOff)
                {
                    //read enabled dimtooff, fade ontime, fade offtime
                    Dictionary<byte, string> fadeTimeDefaults = MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults;
                    itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues];
                    newModel.EnabledDimToOff.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff];
                    //convert text to lower case before comparison - old devices might have uppercase data
                    string fadeOnTime = itemData.FeatureData.Rows[0].Field<string>(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime).ToLower(CultureInfo.InvariantCulture);
                    newModel.FadeOnTime.Value = fadeTimeDefaults.FirstOrDefault(x => x.Value.ToLower(CultureInfo.InvariantCulture) == fadeOnTime).Key;
                    string fadeOffTime = itemData.FeatureData.Rows[0].Field<string>(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime).ToLower(CultureInfo.InvariantCulture);
                    newModel.FadeOffTime.Value = fadeTimeDefaults.FirstOrDefault(x => x.Value.ToLower(CultureInfo.InvariantCulture) == fadeOffTime).Key;
                }
            }
        }

        if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues))
        {
            if (Model.HasFastFade)
            {
                //read enabled fast fade
                itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues];
                newModel.EnabledFastFade.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.EnabledFastFade];
            }
        }

        if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues))
        {
            if (Model.HasDimOffThreshold)
            {
                itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues];
                string DimToOffTime = (string)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues];
                // Only an exact match with DimOff_10 sets 1; DimOff_05 or any other text sets 0.
                // This is the inverse of the mapping in GetFeatureData.
                if (DimToOffTime == FeatureSet.MinDimLevelOneToTenVolt.DimOff_10)
                {
                    newModel.EnabledDimtoOffthreshold = 1;
                }
                else
                {
                    newModel.EnabledDimtoOffthreshold = 0;
                }

            }

        }

        // The current-level items are read only for version 8 and later; the enable item is
        // indexed without a presence check, so a record that holds MinDimCurrentLevel must also
        // hold EnableMinDimCurrentLevel.
        if (featureVersion >= 0x8)
        {
            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel))
            {
                if (Model.HasMinDimCurrentLevel != 0)
                {
                    //read enabled min dim current level
                    itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel];
                    newModel.MinDimCurrentLevel.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel];
                    itemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel];
                    newModel.EnableMinDimCurrentLevel.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel];
                }
            }
        }

        // Validate runs on the filled clone only; the current model is neither validated nor
        // changed by this method.
        newModel.Validate();
        return newModel;
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Fetches the script's response for the named item; every branch below reads only its
        // first row.
        DataTable valueProperties = base.Script.GetData(featureName);

        // The received-data setting is written for any item name, before the dispatch below and
        // even for names that match no branch.
        ConfigurationManager.AppSettings[FeatureSet.MinDimLevelOneToTenVolt.IsData20HasReceivedFromDevice] = "1";

        // Each branch writes into TempModel; the names compared here are the ones passed to
        // ExecuteReadWriteFunction in ReadConfiguration and ReadEnabled.
        if (featureName == FeatureSet.MinDimLevelOneToTenVolt.Enabled)
        {
            TempModel.FeatureEnabled = (bool)valueProperties.Rows[0][FeatureSet.MinDimLevelOneToTenVolt.Enabled];
        }
        else if (featureName == FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel)
        {
            TempModel.LightLevel.Value = valueProperties.Rows[0].Field<int>(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel);
        }
        else if (featureName == FeatureSet.MinDimLevelOneToTenVolt.CurveSelection)
        {
            TempModel.CurveSelection.Value = valueProperties.Rows[0].Field<byte>(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
        }
        else if (featureName == FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues)
        {
            // Unlike the file record, the device response carries fade times as byte codes, so
            // they are stored without any FadeTimeDefaults lookup.
            TempModel.EnabledDimToOff.Value = valueProperties.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff);
            TempModel.FadeOnTime.Value = valueProperties.Rows[0].Field<byte>(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime);
            TempModel.FadeOffTime.Value = valueProperties.Rows[0].Field<byte>(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime);
        }
        else if (featureName == FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues)
        {
            // One fast-fade response also carries the dim-off threshold, matching the two-byte
            // payload that WriteConfiguration sends through WriteFastFadeSequence.
            TempModel.EnabledFastFade.Value = valueProperties.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledFastFade);
            TempModel.EnabledDimtoOffthreshold = valueProperties.Rows[0].Field<int>(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimtoOffthreshold);
        }
        else if (featureName == FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel)
        {
            TempModel.MinDimCurrentLevel.Value = valueProperties.Rows[0].Field<int>(FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel);
            TempModel.EnableMinDimCurrentLevel.Value = valueProperties.Rows[0].Field<int>(FeatureSet.MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel.ToString());
        }
    }

    public override void ReadConfiguration() 
    {
        if (Model.HasCurveSelection)
        {
            ExecuteReadWriteFunction(() => ((CurveSelectionFeature)Script).ReadCurveSelectionValues(base.ReadNode), FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
        }

        // The minimum dim level is always read, just as it is always exported and always written.
        ExecuteReadWriteFunction(() => ((NetworkNodeFeatureScript)Script).ScheduleNodeUpdate(base.ReadNode), FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel);
        if (Model.HasDimToOff)
        {
            ExecuteReadWriteFunction(() => ((DimToOffFeature)Script).ReadDimToOffValues(base.ReadNode), FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues);
        }


        // Fast fade and the threshold share one device sequence, so that sequence is read if the
        // model has either feature.
        if (Model.HasFastFade || Model.HasDimOffThreshold)
        {
            ExecuteReadWriteFunction(() => ((FastFadeController)Script).ReadFastFadeSequence(base.ReadNode), FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues);
        }

        if (Model.HasMinDimCurrentLevel != 0)
        {
            ExecuteReadWriteFunction(() => ((MinDimLevelController)Script).QueueLevelRead(base.ReadNode), FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel);
        }
    }

    public override void ReadEnabled()
    {
        if (base.Model.HasEnabled)
        {
            ExecuteReadWriteFunction(() => ((DimmingFeature)Script).RequestEnabled(base.ReadNode), FeatureSet.MinDimLevelOneToTenVolt.Enabled);
        }
    }

    public override void WriteConfiguration() 
    {
        uint minDimCurrentlevel = 0;
        // Written first and unconditionally; every later write is gated by its matching Has flag,
        // in the same way as in ReadConfiguration.
        ExecuteReadWriteFunction(() => ((NetworkNodeFeatureScript)Script).ProcessNode(Model.LightLevel.Value, base.WriteNode), FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel);

        if (Model.HasCurveSelection)
        {
            ExecuteReadWriteFunction(() => ((CurveSelectionFeature)Script).WriteCurveSelectionValues(Model.CurveSelection.Value, base.WriteNode), FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
        }

        if (Model.HasDimToOff)
        {
            // Three-byte payload: the dim-to-off flag as 1 or 0, followed by the fade-on and
            // fade-off codes unchanged.
            byte[] values = new byte[] { (byte)(Model.EnabledDimToOff.Value ? 1 : 0), Model.FadeOnTime.Value, Model.FadeOffTime.Value };
            ExecuteReadWriteFunction(() => ((DimToOffFeature)Script).WriteDimToOffValues(values, base.WriteNode), FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues); 
        }

        if (Model.HasFastFade || Model.HasDimOffThreshold)
        {
            // Two-byte payload: fast fade as 1 or 0, then the threshold; Convert.ToByte throws
            // OverflowException for a threshold outside 0 to 255.
            byte[] values = new byte[] { (byte)(Model.EnabledFastFade.Value ? 1 : 0), Convert.ToByte(Model.EnabledDimtoOffthreshold) };
            ExecuteReadWriteFunction(() => ((FastFadeController)Script).WriteFastFadeSequence(values, base.WriteNode), FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues); 
        }

        if (Model.HasMinDimCurrentLevel != 0)
        {
            minDimCurrentlevel = (uint)Model.MinDimCurrentLevel.Value;
            // The level is sent high byte first, then low byte, then the enable flag. For example,
            // level 300 (0x012C) gives 0x01, 0x2C; bits above 16 are dropped by the masks, so
            // 65536 sends 0x00, 0x00.
            byte[] values = new byte[] { (byte)((minDimCurrentlevel >> 8) & 0xff), (byte)(minDimCurrentlevel & 0xff), Convert.ToByte(Model.EnableMinDimCurrentLevel.ToString()) };
            ExecuteReadWriteFunction(() => ((MinDimLevelController)Script).QueueNodeWrite(values, base.WriteNode), FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel);  
        }
    }

    public override void WriteEnabled()
    {
        if (Model.HasEnabled)
        {
            ExecuteReadWriteFunction(() => ((DimmingFeature)Script).SetEnabled(base.Model.FeatureEnabled, base.WriteNode), FeatureSet.MinDimLevelOneToTenVolt.Enabled);
        }
    }

    /// <summary>
    /// Checks a record before any field is read and returns false after raising an error message;
    /// SetFeatureData passes its clone here, not TempModel.
    /// </summary>
    private bool LoadModelData(FeatureData data, MinDimLevel1To10VViewModelData tempModel)
    {
        if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel) == false)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string script = null;
            InvokeErrorMessage(errorMessage, script);
            return false;
        }

        // A model without dim-to-off still accepts a record containing a DimToOffValues item as
        // long as that item's flag is false, and SetFeatureData then ignores the item; a true flag
        // rejects the whole record.
        if (!tempModel.HasDimToOff)
        {
            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues))
            {
                FeatureItemData featureData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues];
                if (featureData.FeatureData.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff))
                {
                    InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, base.FeatureId), null);
                    return false;
                }
            }
        }

        return true;
    }
}
