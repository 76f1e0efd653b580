/*
 * Moves the tunable white settings between three places: a FeatureData container of single-row
 * DataTables used for files, a view model, and a device node reached through a TunableWhiteScript.
 * SetFeatureData passes incoming FeatureData through TryConversion and copies each item into a
 * clone of Model, while GetFeatureData builds the same items back from Model. WriteConfiguration
 * packs Model into a byte block built with Conversion.ToBigEndianByteArray plus a separate TC
 * offset block and queues both on the script. ReadConfiguration asks the script for those two
 * groups, and HandleFeatureDataReceived copies what the script then holds into TempModel. Items
 * tied to FeatureVersion 1 are loaded and saved only for that version, and UpdateLimits recomputes
 * the AOC and TC limits after each load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureTunableWhite;
using Utility;

/// <summary>
/// Feature data handler for the tunable white feature; it works on the Model, TempModel and Script
/// members supplied by FeatureDataHandlerBase and adds the file load and save entry points of
/// IFileDataHandler.
/// </summary>
class TunableWhiteDataHandler2 : FeatureGenerics.DataHandler.FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// All the work happens in the base class, which receives the view model together with the
    /// FeatureSet.TunableWhite descriptor that identifies this feature.
    /// </summary>
    public TunableWhiteDataHandler2(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
    : base(viewModel, FeatureSet.TunableWhite)
    {

    }

    #region Private Properties

    /// <summary>
    /// Typed view of the base Model; these properties cast rather than convert, so a Model of any
    /// other type makes every access throw InvalidCastException.
    /// </summary>
    TunableWhiteViewModelData TunableWhiteModel
    {
        get { return (TunableWhiteViewModelData)Model; }
    }

    /// <summary>
    /// Typed view of TempModel, the target that the Handle methods fill from data the script has
    /// read from the node, kept apart from Model, which the write path and GetFeatureData use.
    /// </summary>
    TunableWhiteViewModelData TunableWhiteTempModel
    {
        get { return (TunableWhiteViewModelData)TempModel; }
    }

    TunableWhiteWithoutDALI209ViewModelData ModelWithoutDali209
    {
        get { return (TunableWhiteWithoutDALI209ViewModelData)Model; }
    }

    TunableWhiteWithoutDALI209ViewModelData TempModelWithoutDali209
    {
        get { return (TunableWhiteWithoutDALI209ViewModelData)TempModel; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Reads the same Model.IsValid flag that GetFeatureData checks, so a true answer here means
    /// GetFeatureData will build the items rather than report an error.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Builds a new view model from file data and returns it without touching Model; it returns
    /// null when the data cannot be brought to the model's version, or else the clone, loaded only
    /// when allowLoadingConfiguration is true, after Validate has run.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // The clone is the object edited and returned, so a failed or partial load leaves the live
        // Model as it was.
        TunableWhiteViewModelData viewModel = (TunableWhiteViewModelData)TunableWhiteModel.Clone();

        // TryConversion has already shown the error message on failure, so the caller only has to
        // handle the null result.
        if (!TryConversion(data, Model.FeatureVersion))
            return null;

        // With loading switched off the caller still gets a validated copy of the current model,
        // just with no values taken from the file.
        if (allowLoadingConfiguration)
        {
            // Events stay suspended while roughly twenty values change one by one, so listeners
            // react only after ResumeEvents and never see a half-loaded model.
            viewModel.SuspendEvents();

            {
                //0.ALGORITHM CONFIGURATION 
                FeatureItemData configurationMethod = data.ItemData[FeatureSet.TunableWhite.ConfigurationMethod];
                // Each cast unboxes the cell, so the stored object must be exactly that type: a
                // byte column works here, whereas a cell holding a boxed int would throw
                // InvalidCastException even for a small value.
                viewModel.ConfigurationMethod.Value = (byte)configurationMethod.FeatureData.Rows[0][FeatureSet.TunableWhite.ConfigurationMethod];
                //1.STANDARD CCT
                FeatureItemData warmRatedLm = data.ItemData[FeatureSet.TunableWhite.WarmRatedLm];
                viewModel.WarmRatedLm.Value = (ushort)warmRatedLm.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmRatedLm];
                FeatureItemData coolRatedLm = data.ItemData[FeatureSet.TunableWhite.CoolRatedLm];
                viewModel.CoolRatedLm.Value = (ushort)coolRatedLm.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolRatedLm];
                //2.COLOR XYS
                FeatureItemData coolX = data.ItemData[FeatureSet.TunableWhite.CoolX];
                viewModel.CoolX.Value = (ushort)coolX.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolX];
                FeatureItemData coolY = data.ItemData[FeatureSet.TunableWhite.CoolY];
                viewModel.CoolY.Value = (ushort)coolY.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolY];
                FeatureItemData warmX = data.ItemData[FeatureSet.TunableWhite.WarmX];
                viewModel.WarmX.Value = (ushort)warmX.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmX];
                FeatureItemData warmY = data.ItemData[FeatureSet.TunableWhite.WarmY];
                viewModel.WarmY.Value = (ushort)warmY.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmY];
                //3.OPERATIONAL CCTS                    
                if (data.FeatureVersion == 1)
                {
                    FeatureItemData tcCoolest = data.ItemData[FeatureSet.TunableWhite.TcCoolest];
                    viewModel.TcCoolest.Value = (ushort)tcCoolest.FeatureData.Rows[0][FeatureSet.TunableWhite.TcCoolest];
                    FeatureItemData tcWarmest = data.ItemData[FeatureSet.TunableWhite.TcWarmest];
                    viewModel.TcWarmest.Value = (ushort)tcWarmest.FeatureData.Rows[0][FeatureSet.TunableWhite.TcWarmest];
                    FeatureItemData systemFailureTc = data.ItemData[FeatureSet.TunableWhite.SystemFailureTc];
                    viewModel.SystemFailureTc.Value = (ushort)systemFailureTc.FeatureData.Rows[0][FeatureSet.TunableWhite.SystemFailureTc];
                }
                //4.TEMPERATURE COMPENSATION
                FeatureItemData tcPhysicalCoolest = data.ItemData[FeatureSet.TunableWhite.TcPhysicalCoolest];
                viewModel.TcPhysicalCoolest.Value = (ushort)tcPhysicalCoolest.FeatureData.Rows[0][FeatureSet.TunableWhite.TcPhysicalCoolest];
                FeatureItemData tcPhysicalWarmest = data.ItemData[FeatureSet.TunableWhite.TcPhysicalWarmest];
                viewModel.TcPhysicalWarmest.Value = (ushort)tcPhysicalWarmest.FeatureData.Rows[0][FeatureSet.TunableWhite.TcPhysicalWarmest];
                FeatureItemData lightOutputOverTc = data.ItemData[FeatureSet.TunableWhite.LightOutputOverTc];
                viewModel.LightOutputOverTc.Value = (byte)lightOutputOverTc.FeatureData.Rows[0][FeatureSet.TunableWhite.LightOutputOverTc];
                // PowerOnTc follows the same version 1 rule as the operational TC items, so
                // version 2 data need not contain it.
                if (data.FeatureVersion == 1)
                {
                    FeatureItemData powerOnTc = data.ItemData[FeatureSet.TunableWhite.PowerOnTc];
                    viewModel.PowerOnTc.Value = (ushort)powerOnTc.FeatureData.Rows[0][FeatureSet.TunableWhite.PowerOnTc];
                }
                //5.RATED DRIVE CURRENTS
                FeatureItemData coolRatedCurrent = data.ItemData[FeatureSet.TunableWhite.CoolRatedCurrent];
                viewModel.CoolRatedCurrent.Value = (ushort)coolRatedCurrent.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolRatedCurrent];
                FeatureItemData warmRatedCurrent = data.ItemData[FeatureSet.TunableWhite.WarmRatedCurrent];
                viewModel.WarmRatedCurrent.Value = (ushort)warmRatedCurrent.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmRatedCurrent];
                //3.ADVANCED  
                FeatureItemData coolAOC = data.ItemData[FeatureSet.TunableWhite.CoolAOC];
                viewModel.CoolAOC.Value = (ushort)coolAOC.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolAOC];
                FeatureItemData warmAOC = data.ItemData[FeatureSet.TunableWhite.WarmAOC];
                viewModel.WarmAOC.Value = (ushort)warmAOC.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmAOC];
                // FlexTuneProperties is the one optional item: data without it loads with the
                // value 0 instead of failing on the dictionary lookup.
                if (data.ItemData.ContainsKey(FeatureSet.TunableWhite.FlexTuneProperties))
                {
                    FeatureItemData flexTuneProperties = data.ItemData[FeatureSet.TunableWhite.FlexTuneProperties];
                    viewModel.FlexTuneProperties.Value = (int)flexTuneProperties.FeatureData.Rows[0][FeatureSet.TunableWhite.FlexTuneProperties];
                }
                else
                {
                    viewModel.FlexTuneProperties.Value = 0;
                }
                // The duty cycle table is loaded after FlexTuneProperties on purpose, because
                // LoadDutyCyclesData hands the flex tune value to every new DutyCyclesParameter;
                // loading it earlier would build the parameters with the old value.
                FeatureItemData dutyCycles = data.ItemData[FeatureSet.TunableWhite.DutyCycles];
                DataTable dtDutyCycle = dutyCycles.FeatureData;
                LoadDutyCyclesData(dtDutyCycle, viewModel);

                FeatureItemData tcOffset = data.ItemData[FeatureSet.TunableWhite.TcOffset];
                // TcOffset is the only signed item and must be stored as a short; a ushort or int
                // cell would fail to unbox.
                viewModel.TcOffset.Value = (short)tcOffset.FeatureData.Rows[0][FeatureSet.TunableWhite.TcOffset];

                // Runs after TcPhysicalWarmest and TcPhysicalCoolest are loaded, because for
                // version 1 models those two values become the Min and Max of the operational TC
                // fields.
                UpdateLimits(viewModel);
            }

            viewModel.ResumeEvents();
        }

        // Validation runs on both paths, so the returned model's IsValid reflects the new values
        // whether or not configuration was loaded.
        viewModel.Validate();

        return viewModel;
    }        

    /// <summary>
    /// Builds a FeatureData tagged with the feature id, id extension and version of Model; it
    /// contains items only when Model is valid and allowSaving is true, otherwise the container
    /// stays empty, and an invalid model also raises an error message.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Taking the version from Model keeps the FeatureVersion checks below in step with what
        // SetFeatureData expects when this data is later loaded back into a model of the same
        // version.
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (TunableWhiteModel.IsValid)
        {
            if (allowSaving)
            {
                {
                    //0.ALGORITHM CONFIGURATION 
                    DataTable configurationMethod = new DataTable(FeatureSet.TunableWhite.ConfigurationMethod);
                    // The column type must match the cast used on load; declaring ushort here
                    // while SetFeatureData casts to byte would make the saved file fail to load.
                    configurationMethod.Columns.Add(FeatureSet.TunableWhite.ConfigurationMethod, typeof(byte));
                    configurationMethod.Rows.Add(TunableWhiteModel.ConfigurationMethod.Value);
                    FeatureItemData configurationMethodData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.ConfigurationMethod, FeatureData = configurationMethod };
                    data.ItemData.Add(configurationMethodData.ItemName, configurationMethodData);
                    //1.STANDARD CCT
                    DataTable warmRatedLm = new DataTable(FeatureSet.TunableWhite.WarmRatedLm);
                    warmRatedLm.Columns.Add(FeatureSet.TunableWhite.WarmRatedLm, typeof(ushort));
                    warmRatedLm.Rows.Add(TunableWhiteModel.WarmRatedLm.Value);
                    FeatureItemData warmRatedLmData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmRatedLm, FeatureData = warmRatedLm };
                    data.ItemData.Add(warmRatedLmData.ItemName, warmRatedLmData);
                    DataTable coolRatedLm = new DataTable(FeatureSet.TunableWhite.CoolRatedLm);
                    coolRatedLm.Columns.Add(FeatureSet.TunableWhite.CoolRatedLm, typeof(ushort));
                    coolRatedLm.Rows.Add(TunableWhiteModel.CoolRatedLm.Value);
                    FeatureItemData coolRatedLmData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolRatedLm, FeatureData = coolRatedLm };
                    data.ItemData.Add(coolRatedLmData.ItemName, coolRatedLmData);
                    // 2.COLOR XYS    
                    DataTable coolX = new DataTable(FeatureSet.TunableWhite.CoolX);
                    coolX.Columns.Add(FeatureSet.TunableWhite.CoolX, typeof(ushort));
                    coolX.Rows.Add(TunableWhiteModel.CoolX.Value);
                    FeatureItemData coolXData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolX, FeatureData = coolX };
                    data.ItemData.Add(coolXData.ItemName, coolXData);
                    DataTable coolY = new DataTable(FeatureSet.TunableWhite.CoolY);
                    coolY.Columns.Add(FeatureSet.TunableWhite.CoolY, typeof(ushort));
                    coolY.Rows.Add(TunableWhiteModel.CoolY.Value);
                    FeatureItemData coolYData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolY, FeatureData = coolY };
                    data.ItemData.Add(coolYData.ItemName, coolYData);
                    DataTable warmX = new DataTable(FeatureSet.TunableWhite.WarmX);
                    warmX.Columns.Add(FeatureSet.TunableWhite.WarmX, typeof(ushort));
                    warmX.Rows.Add(TunableWhiteModel.WarmX.Value);
                    FeatureItemData warmXData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmX, FeatureData = warmX };
                    data.ItemData.Add(warmXData.ItemName, warmXData);
                    DataTable warmY = new DataTable(FeatureSet.TunableWhite.WarmY);
                    warmY.Columns.Add(FeatureSet.TunableWhite.WarmY, typeof(ushort));
                    warmY.Rows.Add(TunableWhiteModel.WarmY.Value);
                    FeatureItemData warmYData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmY, FeatureData = warmY };
                    data.ItemData.Add(warmYData.ItemName, warmYData);
                    // 3.OPERATIONAL CCT
                    if (data.FeatureVersion == 1)
                    {
                        DataTable tcCoolest = new DataTable(FeatureSet.TunableWhite.TcCoolest);
                        tcCoolest.Columns.Add(FeatureSet.TunableWhite.TcCoolest, typeof(ushort));
                        tcCoolest.Rows.Add(TunableWhiteModel.TcCoolest.Value);
                        FeatureItemData tcCoolestData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcCoolest, FeatureData = tcCoolest };
                        data.ItemData.Add(tcCoolestData.ItemName, tcCoolestData);
                        DataTable tcWarmest = new DataTable(FeatureSet.TunableWhite.TcWarmest);
                        tcWarmest.Columns.Add(FeatureSet.TunableWhite.TcWarmest, typeof(ushort));
                        tcWarmest.Rows.Add(TunableWhiteModel.TcWarmest.Value);
                        FeatureItemData tcWarmestData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcWarmest, FeatureData = tcWarmest };
                        data.ItemData.Add(tcWarmestData.ItemName, tcWarmestData);
                        DataTable systemFailureTc = new DataTable(FeatureSet.TunableWhite.SystemFailureTc);
                        systemFailureTc.Columns.Add(FeatureSet.TunableWhite.SystemFailureTc, typeof(ushort));
                        systemFailureTc.Rows.Add(TunableWhiteModel.SystemFailureTc.Value);
                        FeatureItemData systemFailureTcData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.SystemFailureTc, FeatureData = systemFailureTc };
                        data.ItemData.Add(systemFailureTcData.ItemName, systemFailureTcData);
                    }
                    //4.TEMPERATURE COMPENSATION
                    DataTable tcPhysicalCoolest = new DataTable(FeatureSet.TunableWhite.TcPhysicalCoolest);
                    tcPhysicalCoolest.Columns.Add(FeatureSet.TunableWhite.TcPhysicalCoolest, typeof(ushort));
                    tcPhysicalCoolest.Rows.Add(TunableWhiteModel.TcPhysicalCoolest.Value);
                    FeatureItemData tcPhysicalCoolestData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcPhysicalCoolest, FeatureData = tcPhysicalCoolest };
                    data.ItemData.Add(tcPhysicalCoolestData.ItemName, tcPhysicalCoolestData);
                    DataTable tcPhysicalWarmest = new DataTable(FeatureSet.TunableWhite.TcPhysicalWarmest);
                    tcPhysicalWarmest.Columns.Add(FeatureSet.TunableWhite.TcPhysicalWarmest, typeof(ushort));
                    tcPhysicalWarmest.Rows.Add(TunableWhiteModel.TcPhysicalWarmest.Value);
                    FeatureItemData tcPhysicalWarmestData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcPhysicalWarmest, FeatureData = tcPhysicalWarmest };
                    data.ItemData.Add(tcPhysicalWarmestData.ItemName, tcPhysicalWarmestData);
                    DataTable lightOutputOverTc = new DataTable(FeatureSet.TunableWhite.LightOutputOverTc);
                    lightOutputOverTc.Columns.Add(FeatureSet.TunableWhite.LightOutputOverTc, typeof(byte));
                    lightOutputOverTc.Rows.Add(TunableWhiteModel.LightOutputOverTc.Value);
                    FeatureItemData lightOutputOverTcData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.LightOutputOverTc, FeatureData = lightOutputOverTc };
                    data.ItemData.Add(lightOutputOverTcData.ItemName, lightOutputOverTcData);
                    // PowerOnTc is saved only for version 1, matching the loader, which reads it
                    // only for that version.
                    if (data.FeatureVersion == 1)
                    {
                        DataTable powerOnTc = new DataTable(FeatureSet.TunableWhite.PowerOnTc);
                        powerOnTc.Columns.Add(FeatureSet.TunableWhite.PowerOnTc, typeof(ushort));
                        powerOnTc.Rows.Add(TunableWhiteModel.PowerOnTc.Value);
                        FeatureItemData powerOnTcData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.PowerOnTc, FeatureData = powerOnTc };
                        data.ItemData.Add(powerOnTcData.ItemName, powerOnTcData);
                    }
                    //5.RATED DRIVE CURRENTS
                    DataTable coolRatedCurrent = new DataTable(FeatureSet.TunableWhite.CoolRatedCurrent);
                    coolRatedCurrent.Columns.Add(FeatureSet.TunableWhite.CoolRatedCurrent, typeof(ushort));
                    coolRatedCurrent.Rows.Add(TunableWhiteModel.CoolRatedCurrent.Value);
                    FeatureItemData coolRatedCurrentData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolRatedCurrent, FeatureData = coolRatedCurrent };
                    data.ItemData.Add(coolRatedCurrentData.ItemName, coolRatedCurrentData);
                    DataTable warmRatedCurrent = new DataTable(FeatureSet.TunableWhite.WarmRatedCurrent);
                    warmRatedCurrent.Columns.Add(FeatureSet.TunableWhite.WarmRatedCurrent, typeof(ushort));
                    warmRatedCurrent.Rows.Add(TunableWhiteModel.WarmRatedCurrent.Value);
                    FeatureItemData warmRatedCurrentData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmRatedCurrent, FeatureData = warmRatedCurrent };
                    data.ItemData.Add(warmRatedCurrentData.ItemName, warmRatedCurrentData);
                    //3.ADVANCED                       
                    DataTable coolAOC = new DataTable(FeatureSet.TunableWhite.CoolAOC);
                    coolAOC.Columns.Add(FeatureSet.TunableWhite.CoolAOC, typeof(ushort));
                    coolAOC.Rows.Add(TunableWhiteModel.CoolAOC.Value);
                    FeatureItemData coolAOCData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolAOC, FeatureData = coolAOC };
                    data.ItemData.Add(coolAOCData.ItemName, coolAOCData);
                    DataTable warmAOC = new DataTable(FeatureSet.TunableWhite.WarmAOC);
                    warmAOC.Columns.Add(FeatureSet.TunableWhite.WarmAOC, typeof(ushort));
                    warmAOC.Rows.Add(TunableWhiteModel.WarmAOC.Value);
                    FeatureItemData warmAOCData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmAOC, FeatureData = warmAOC };
                    data.ItemData.Add(warmAOCData.ItemName, warmAOCData);
                    // Unlike the scalar items this table has no name and one row per duty cycle
                    // parameter, in list order; LoadDutyCyclesData reads the columns by position,
                    // so DutyCycle must stay first and Mirek second.
                    DataTable dutyCycles = new DataTable();
                    dutyCycles.Columns.Add(FeatureSet.TunableWhite.DutyCycle, typeof(byte));
                    dutyCycles.Columns.Add(FeatureSet.TunableWhite.Mirek, typeof(ushort));
                    // An empty parameter list produces a table with columns but no rows, which
                    // loads back as an empty list.
                    foreach (DutyCyclesParameter param in TunableWhiteModel.DutyCycles.Parameters)
                    {
                        DataRow r = dutyCycles.NewRow();
                        r[FeatureSet.TunableWhite.DutyCycle] = param.DutyCycle.Value;
                        r[FeatureSet.TunableWhite.Mirek] = param.Mirek.Value;
                        dutyCycles.Rows.Add(r);
                    }
                    FeatureItemData dutyCyclesData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.DutyCycles, FeatureData = dutyCycles };
                    data.ItemData.Add(dutyCyclesData.ItemName, dutyCyclesData);

                    DataTable tcOffset = new DataTable(FeatureSet.TunableWhite.TcOffset);
                    tcOffset.Columns.Add(FeatureSet.TunableWhite.TcOffset, typeof(short));
                    tcOffset.Rows.Add(TunableWhiteModel.TcOffset.Value);
                    FeatureItemData tcOffsetData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcOffset, FeatureData = tcOffset };
                    data.ItemData.Add(tcOffsetData.ItemName, tcOffsetData);

                    // Written for every version, so saved data always contains FlexTuneProperties,
                    // while the loader also accepts data that lacks it and uses 0.
                    DataTable flexTuneProperties = new DataTable(FeatureSet.TunableWhite.FlexTuneProperties);
                    flexTuneProperties.Columns.Add(FeatureSet.TunableWhite.FlexTuneProperties, typeof(int));
                    flexTuneProperties.Rows.Add(TunableWhiteModel.FlexTuneProperties.Value);
                    FeatureItemData flexTunePropertiesData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.FlexTuneProperties, FeatureData = flexTuneProperties };
                    data.ItemData.Add(flexTunePropertiesData.ItemName, flexTunePropertiesData);
                }
            }
        }
        else
        {
            // The message is formatted with this feature's id; the empty FeatureData is still
            // returned to the caller.
            InvokeErrorMessage(
                string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId),
                null);
        }

        return data;
    }

    /// <summary>
    /// Requests two groups from the node: the main value block and the TC offset block. The two
    /// feature names used here are the same ones HandleFeatureDataReceived dispatches on, which is
    /// how the values read back reach TempModel.
    /// </summary>
    public override void ReadConfiguration()
    {
        TunableWhiteScript script = (TunableWhiteScript)Script;

        ExecuteReadWriteFunction(() => script.ConfigureNode(ReadNode), FeatureSet.TunableWhite.Values);
        ExecuteReadWriteFunction(() => script.ClearTcOffset(ReadNode), FeatureSet.TunableWhite.TcOffsetValues);
    }

    /// <summary>
    /// Writes the main value block first and the TC offset second; each goes through
    /// ExecuteReadWriteFunction under its own feature name, just as ReadConfiguration reads them.
    /// </summary>
    public override void WriteConfiguration()
    {
        SetBasicValue();
        SetAdvancedValue();
    }

    /// <summary>
    /// Routes a completed read to the handler that copies it into TempModel; names that match none
    /// of the three constants are ignored.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.TunableWhite.Values)
            HandleBasicValue();
        if (featureName == FeatureSet.TunableWhite.TcOffsetValues)
            HandlePhysicalTunableValue();
        if (featureName == FeatureSet.TunableWhite.FlexTuneProperties)
            HandleFlexTune();
    }

    #endregion

    #region Private Method

    /// <summary>
    /// Returns true only when the converter accepts the data and ConvertData runs without throwing.
    /// Each failing path shows one error message and returns false: an unsupported version, a jump
    /// between version 1 or lower and version 2, or an exception during conversion.
    /// </summary>
    bool TryConversion(FeatureData data, int targetVersion)
    {
        bool retValue = false;
        // A new converter is created on every call and keeps no state between loads here.
        IFeatureConversion conversion = new FeatureVersionConverter();
        if (conversion.ConversionPossible(data, targetVersion))
        {
            // ConvertData fills this list, but nothing here reads it after the call.
            var convertedNodes = new List<string>();

            try
            {
                // Even when the converter reports the conversion as possible, crossing between
                // version 2 and version 1 or lower is refused in either direction. For example
                // data version 1 with target 2 is rejected, data version 0 with target 1 goes on
                // to ConvertData, and data version 2 with target 2 also reaches ConvertData.
                if ((data.FeatureVersion <= 1 && targetVersion == 2) ||
                    (data.FeatureVersion == 2 && targetVersion <= 1))
                {
                    InvokeErrorMessage(
                         string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId),
                         null);
                    retValue = false;
                }
                else
                {
                    conversion.ConvertData(data, targetVersion, convertedNodes);
                    retValue = true;
                }
            }
            catch (Exception)
            {
                // Any exception from the conversion is turned into the loaded data is not valid
                // message, so SetFeatureData never sees it and simply returns null.
                InvokeErrorMessage(
                    string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId),
                    null);
                retValue = false;

            }
        }
        else
        {
            // This message uses the handler's FeatureId but the version carried by the data, so
            // the user sees which version was refused.
            InvokeErrorMessage(
                string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion),
                null);
        }
        return retValue;
    }

    /// <summary>
    /// Copies the main value block from the script into TempModel. Items guarded by a row count
    /// check keep their previous TempModel value when the script returns an empty table; the other
    /// items read Rows[0] directly and therefore need at least one row.
    /// </summary>
    void HandleBasicValue()
    {
        // Field<T> from System.Data also requires the exact stored type, so the script's columns
        // must use the same byte or ushort types that the file tables use.
        DataTable dtConfigMethod = Script.GetData(FeatureSet.TunableWhite.ConfigurationMethod);
        if (dtConfigMethod.Rows.Count > 0)
        {
            TunableWhiteTempModel.ConfigurationMethod.Value = dtConfigMethod.Rows[0].Field<byte>(FeatureSet.TunableWhite.ConfigurationMethod);
        }
        DataTable dtCoolX = Script.GetData(FeatureSet.TunableWhite.CoolX);
        if (dtCoolX.Rows.Count > 0)
        {
            TunableWhiteTempModel.CoolX.Value = dtCoolX.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolX);
        }
        DataTable dtCoolY = Script.GetData(FeatureSet.TunableWhite.CoolY);
        if (dtCoolY.Rows.Count > 0)
        {
            TunableWhiteTempModel.CoolY.Value = dtCoolY.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolY);
        }
        DataTable dtPhysicalCoolest = Script.GetData(FeatureSet.TunableWhite.TcPhysicalCoolest);
        if (dtPhysicalCoolest.Rows.Count > 0)
        {
            TunableWhiteTempModel.TcPhysicalCoolest.Value = dtPhysicalCoolest.Rows[0].Field<ushort>(FeatureSet.TunableWhite.TcPhysicalCoolest);
        }
        DataTable dtRatedLmCool = Script.GetData(FeatureSet.TunableWhite.CoolRatedLm);
        TunableWhiteTempModel.CoolRatedLm.Value = dtRatedLmCool.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolRatedLm);
        DataTable dtRatedCurrentCool = Script.GetData(FeatureSet.TunableWhite.CoolRatedCurrent);
        TunableWhiteTempModel.CoolRatedCurrent.Value = dtRatedCurrentCool.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolRatedCurrent);
        DataTable dtPhysicalWarmest = Script.GetData(FeatureSet.TunableWhite.TcPhysicalWarmest);
        TunableWhiteTempModel.TcPhysicalWarmest.Value = dtPhysicalWarmest.Rows[0].Field<ushort>(FeatureSet.TunableWhite.TcPhysicalWarmest);
        DataTable dtRatedLmWarm = Script.GetData(FeatureSet.TunableWhite.WarmRatedLm);
        TunableWhiteTempModel.WarmRatedLm.Value = dtRatedLmWarm.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmRatedLm);
        DataTable dtRatedCurrentWarm = Script.GetData(FeatureSet.TunableWhite.WarmRatedCurrent);
        TunableWhiteTempModel.WarmRatedCurrent.Value = dtRatedCurrentWarm.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmRatedCurrent);
        DataTable dtWarmX = Script.GetData(FeatureSet.TunableWhite.WarmX);
        TunableWhiteTempModel.WarmX.Value = dtWarmX.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmX);
        DataTable dtWarmY = Script.GetData(FeatureSet.TunableWhite.WarmY);
        TunableWhiteTempModel.WarmY.Value = dtWarmY.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmY);
        // PowerOnTc and the operational TC items are read only when the script returns rows for
        // them, which leaves TempModel's existing values in place when they are absent.
        DataTable dtPowerOn = Script.GetData(FeatureSet.TunableWhite.PowerOnTc);
        if (dtPowerOn.Rows.Count > 0)
        {
            TunableWhiteTempModel.PowerOnTc.Value = dtPowerOn.Rows[0].Field<ushort>(FeatureSet.TunableWhite.PowerOnTc);
        }
        DataTable dtLightOutputOverTc = Script.GetData(FeatureSet.TunableWhite.LightOutputOverTc);
        TunableWhiteTempModel.LightOutputOverTc.Value = dtLightOutputOverTc.Rows[0].Field<byte>(FeatureSet.TunableWhite.LightOutputOverTc);
        DataTable dtTcCoolest = Script.GetData(FeatureSet.TunableWhite.TcCoolest);
        if (dtTcCoolest.Rows.Count > 0)
        {
            TunableWhiteTempModel.TcCoolest.Value = dtTcCoolest.Rows[0].Field<ushort>(FeatureSet.TunableWhite.TcCoolest);
        }
        DataTable dtTcWarmest = Script.GetData(FeatureSet.TunableWhite.TcWarmest);
        if (dtTcWarmest.Rows.Count > 0)
        {
            TunableWhiteTempModel.TcWarmest.Value = dtTcWarmest.Rows[0].Field<ushort>(FeatureSet.TunableWhite.TcWarmest);
        }
        DataTable dtSysFailureTc = Script.GetData(FeatureSet.TunableWhite.SystemFailureTc);
        if (dtSysFailureTc.Rows.Count > 0)
        {
            TunableWhiteTempModel.SystemFailureTc.Value = dtSysFailureTc.Rows[0].Field<ushort>(FeatureSet.TunableWhite.SystemFailureTc);
        }
        DataTable dtCoolAoc = Script.GetData(FeatureSet.TunableWhite.CoolAOC);
        TunableWhiteTempModel.CoolAOC.Value = dtCoolAoc.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolAOC);
        DataTable dtWarmAoc = Script.GetData(FeatureSet.TunableWhite.WarmAOC);
        TunableWhiteTempModel.WarmAOC.Value = dtWarmAoc.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmAOC);
        // Rebuilds the duty cycle list with TempModel's current FlexTuneProperties value, the one
        // already held in TempModel, because this handler does not read flex tune data itself.
        DataTable dtDutyCycle = Script.GetData(FeatureSet.TunableWhite.DutyCycles);
        LoadDutyCyclesData(dtDutyCycle, TunableWhiteTempModel);
        // Has to come after the physical warmest and coolest values above have been read, since
        // for version 1 they set the limits of the operational TC fields.
        UpdateLimits(TunableWhiteTempModel);
    }

    /// <summary>
    /// When flex tune data arrives, the duty cycle list is rebuilt too so that every parameter is
    /// constructed with the new value; an empty flex tune table changes nothing, not even the duty
    /// cycles.
    /// </summary>
    void HandleFlexTune()
    {
        DataTable dtFlexTunecycle = Script.GetData(FeatureSet.TunableWhite.FlexTuneProperties);
        if (dtFlexTunecycle.Rows.Count > 0)
        {
            TunableWhiteTempModel.FlexTuneProperties.Value = dtFlexTunecycle.Rows[0].Field<int>(FeatureSet.TunableWhite.FlexTuneProperties);
            DataTable dtDutyCycle = Script.GetData(FeatureSet.TunableWhite.DutyCycles);
            LoadDutyCyclesData(dtDutyCycle, TunableWhiteTempModel);
        }
    }

    /// <summary>
    /// Copies the signed TC offset from the script into TempModel; the table must hold at least one
    /// row with a short value.
    /// </summary>
    void HandlePhysicalTunableValue()
    {
        {
            {
                DataTable dtCctCfg = Script.GetData(FeatureSet.TunableWhite.TcOffset);
                TunableWhiteTempModel.TcOffset.Value = dtCctCfg.Rows[0].Field<short>(FeatureSet.TunableWhite.TcOffset);
            }
        }
    }

    /// <summary>
    /// Builds the main value block and queues it on the node. The layout is: one
    /// ConfigurationMethod byte; ten two-byte words for CoolX, CoolY, TcPhysicalCoolest,
    /// CoolRatedLm, CoolRatedCurrent, WarmX, WarmY, TcPhysicalWarmest, WarmRatedLm and
    /// WarmRatedCurrent; one LightOutputOverTc byte; six words for PowerOnTc, TcCoolest, TcWarmest,
    /// SystemFailureTc, CoolAOC and WarmAOC; then 21 duty cycle entries of three bytes. That gives
    /// 1 + 20 + 1 + 12 + 63 = 97 bytes.
    /// </summary>
    void SetBasicValue()
    {
        TunableWhiteScript script = (TunableWhiteScript)Script;

        byte[] values = null;
        using (MemoryStream ms = new MemoryStream())
        {
            ms.WriteByte(TunableWhiteModel.ConfigurationMethod.Value);

            // Each word is written as index 0 followed by index 1 of the array from
            // Conversion.ToBigEndianByteArray, so the order of the two bytes is set by that
            // helper.
            byte[] word = Conversion.ToBigEndianByteArray(TunableWhiteModel.CoolX.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.CoolY.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray((ushort)TunableWhiteModel.TcPhysicalCoolest.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray((ushort)TunableWhiteModel.CoolRatedLm.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray((ushort)TunableWhiteModel.CoolRatedCurrent.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.WarmX.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.WarmY.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray((ushort)TunableWhiteModel.TcPhysicalWarmest.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray((ushort)TunableWhiteModel.WarmRatedLm.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray((ushort)TunableWhiteModel.WarmRatedCurrent.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            ms.WriteByte(TunableWhiteModel.LightOutputOverTc.Value);
            // These four TC words are written for every FeatureVersion, not only version 1, so the
            // block keeps the same length and offsets in both versions.
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.PowerOnTc.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.TcCoolest.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.TcWarmest.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.SystemFailureTc.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.CoolAOC.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);
            word = Conversion.ToBigEndianByteArray(TunableWhiteModel.WarmAOC.Value);
            ms.WriteByte(word[0]);
            ms.WriteByte(word[1]);

            // Each entry is one DutyCycle byte followed by the two Mirek bytes; note that the
            // Mirek conversion happens before the DutyCycle byte is written, but the stream order
            // is still duty cycle first.
            byte[] mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[0].Mirek.Value);
            // Parameters 0 through 20 are indexed directly, so the model must hold at least 21
            // duty cycle parameters when this runs; any beyond the twenty-first are not sent.
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[0].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[1].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[1].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[2].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[2].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[3].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[3].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[4].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[4].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[5].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[5].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[6].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[6].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[7].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[7].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[8].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[8].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[9].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[9].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[10].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[10].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[11].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[11].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[12].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[12].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[13].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[13].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[14].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[14].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[15].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[15].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[16].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[16].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[17].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[17].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[18].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[18].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[19].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[19].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            mirek = Conversion.ToBigEndianByteArray(TunableWhiteModel.DutyCycles.Parameters[20].Mirek.Value);
            ms.WriteByte(TunableWhiteModel.DutyCycles.Parameters[20].DutyCycle.Value);
            ms.WriteByte(mirek[0]);
            ms.WriteByte(mirek[1]);
            // ToArray copies the buffer before the stream is disposed, so the lambda below
            // captures a finished array that no longer depends on the stream.
            values = ms.ToArray();
            ms.Close();
        }

        // Queued under the Values feature name, the same one ReadConfiguration uses, so both
        // directions of the main block are reported under that name.
        ExecuteReadWriteFunction(() => script.QueueValues(values, WriteNode), FeatureSet.TunableWhite.Values);
    }

    /// <summary>
    /// The TC offset travels in its own two-byte block, sent after the main block by
    /// WriteConfiguration and keyed by TcOffsetValues.
    /// </summary>
    void SetAdvancedValue()
    {
        TunableWhiteScript script = (TunableWhiteScript)Script;
        byte[] values = Conversion.ToBigEndianByteArray(TunableWhiteModel.TcOffset.Value);

        ExecuteReadWriteFunction(() => script.QueueTcOffsetValues(values, WriteNode), FeatureSet.TunableWhite.TcOffsetValues);
    }

    /// <summary>
    /// Sets the AOC limits on every call; only for version 1 does it also bound PowerOnTc,
    /// SystemFailureTc, TcCoolest and TcWarmest, using TcPhysicalWarmest as the minimum and
    /// TcPhysicalCoolest as the maximum.
    /// </summary>
    void UpdateLimits(TunableWhiteViewModelData model)
    {
        // The AOC bounds come from CctMaximumAoc and CctMinimumAoc on the same model, so the cool
        // and warm AOC fields always share one range.
        model.CoolAOC.Max = model.CctMaximumAoc;
        model.WarmAOC.Max = model.CctMaximumAoc;
        model.CoolAOC.Min = model.CctMinimumAoc;
        model.WarmAOC.Min = model.CctMinimumAoc;

        if (model.FeatureVersion == 1)
        {
            ushort tcMinimum;
            ushort tcMaximum;
            int physicalWarmest = model.TcPhysicalWarmest.Value;
            // The round trip through a string checks that the value fits a ushort: for example
            // 65535 parses, while -1 or 70000 fail and the method returns early, leaving all four
            // TC ranges unchanged though the AOC limits above have already been set.
            if (!ushort.TryParse(physicalWarmest.ToString(), out tcMinimum))
                return;
            int physicalCoolest = model.TcPhysicalCoolest.Value;
            // If the warmest value parses but this one fails, neither bound is applied, because
            // all eight assignments come after both checks.
            if (!ushort.TryParse(physicalCoolest.ToString(), out tcMaximum))
                return;

            model.PowerOnTc.Min = tcMinimum;
            model.PowerOnTc.Max = tcMaximum;
            model.SystemFailureTc.Min = tcMinimum;
            model.SystemFailureTc.Max = tcMaximum;
            model.TcCoolest.Min = tcMinimum;
            model.TcCoolest.Max = tcMaximum;
            model.TcWarmest.Min = tcMinimum;
            model.TcWarmest.Max = tcMaximum;
        }
    }

    /// <summary>
    /// Replaces the whole parameter list with one DutyCyclesParameter per row, in row order; an
    /// empty table leaves the list empty.
    /// </summary>
    void LoadDutyCyclesData(DataTable data, TunableWhiteViewModelData viewModel)
    {
        // Clearing first means a reload never appends to old entries, so repeated calls in
        // HandleBasicValue and HandleFlexTune always yield exactly one entry per row.
        viewModel.DutyCycles.Parameters.Clear();
        foreach (DataRow item in data.Rows)
        {
            // Columns are read by position and unboxed, so column 0 must hold a byte and column 1
            // a ushort; each parameter also receives the model's current FlexTuneProperties value,
            // which callers set before calling this method.
            DutyCyclesParameter dc = new DutyCyclesParameter((byte)item[0], (ushort)item[1], viewModel.FlexTuneProperties.Value);
            viewModel.DutyCycles.Parameters.Add(dc);
        }
    }
    #endregion
}
