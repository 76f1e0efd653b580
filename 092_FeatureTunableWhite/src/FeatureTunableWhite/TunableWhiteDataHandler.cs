/*
 * Moves tunable-white settings between a view model, a saved feature file and a device.
 * GetFeatureData packs the model into one-row DataTables keyed by item name, plus a multi-row
 * duty-cycle table. SetFeatureData converts a loaded file to the model's version and unpacks the
 * same keys into a clone of the model. ReadConfiguration queues device reads, and
 * HandleFeatureDataReceived copies the returned tables into TempModel by feature name.
 * WriteConfiguration packs Model into a 95-byte value buffer and a separate offset buffer.
 * Duty-cycle parameters are always rebuilt from a table using the model's current
 * FlexTuneProperties, so that value must be set first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;
using CommLayer;
using NetworkLayout;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Interfaces;
using FeatureGenerics;

namespace FeatureTunableWhite
{
    /// <summary>
    /// Handles file and device data for the TunableWhite feature. Model feeds saving and writing,
    /// TempModel receives device reads, and SetFeatureData works on a clone of Model.
    /// </summary>
    internal class TunableWhiteDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        #region Constructors

        /// <summary>
        /// Passes the view model and the TunableWhite feature set to the base class, which supplies
        /// the Model and TempModel that the typed properties below cast.
        /// </summary>
        public TunableWhiteDataHandler(FeatureViewModel viewModel)
            : base(viewModel, FeatureSet.TunableWhite)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Saving is allowed exactly when the model reports itself valid; no other check is made
        /// here.
        /// </summary>
        public bool IsDataValidForSaving()
        {
            return Model.IsValid;
        }

        /// <summary>
        /// Always returns a FeatureData carrying the feature id, extension and version. Items are
        /// added only when the model is valid and allowSaving is true. An invalid model raises an
        /// error and returns the bare header. allowSaving false returns the header with no error.
        /// </summary>
        public FeatureData GetFeatureData(bool allowSaving)
        {
            // Built before the validity check so that even the error path hands back a FeatureData
            // with a correct header.
            FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

            if (!Model.IsValid)
            {
                string header = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
                string message = null;

                // Only a header is reported; the message body is passed as null.
                InvokeErrorMessage(header, message);

                return data;                
            }                      

            // When saving is not allowed, the caller gets identity and version only, with an empty
            // item set.
            if (allowSaving)
            {
                // Each scalar is stored as a one-row, one-column table whose table, column and
                // item names are the same key. SetFeatureData reads it back as Rows[0][key], so
                // the names must stay identical.
                DataTable configurationMethod = new DataTable(FeatureSet.TunableWhite.ConfigurationMethod);
                // The column type must match the cast used on load: a boxed byte can only be
                // unboxed as byte, so changing this type breaks SetFeatureData.
                configurationMethod.Columns.Add(FeatureSet.TunableWhite.ConfigurationMethod, typeof(byte));
                configurationMethod.Rows.Add(Model.ConfigurationMethod.Value);
                FeatureItemData configurationMethodData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.ConfigurationMethod, FeatureData = configurationMethod };

                #region Version 4

                DataTable coolX = new DataTable(FeatureSet.TunableWhite.CoolX);
                // Cool and warm coordinates, temperatures, lumen, current and AOC values are all
                // ushort columns, matching the (ushort) casts in SetFeatureData.
                coolX.Columns.Add(FeatureSet.TunableWhite.CoolX, typeof(ushort));
                coolX.Rows.Add(Model.CoolX.Value);
                FeatureItemData coolXData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolX, FeatureData = coolX };

                DataTable coolY = new DataTable(FeatureSet.TunableWhite.CoolY);
                coolY.Columns.Add(FeatureSet.TunableWhite.CoolY, typeof(ushort));
                coolY.Rows.Add(Model.CoolY.Value);
                FeatureItemData coolYData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolY, FeatureData = coolY };

                DataTable tcPhysicalCoolest = new DataTable(FeatureSet.TunableWhite.TcPhysicalCoolest);
                tcPhysicalCoolest.Columns.Add(FeatureSet.TunableWhite.TcPhysicalCoolest, typeof(ushort));
                tcPhysicalCoolest.Rows.Add(Model.TcPhysicalCoolest.Value);
                FeatureItemData tcPhysicalCoolestData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcPhysicalCoolest, FeatureData = tcPhysicalCoolest };

                DataTable coolRatedLm = new DataTable(FeatureSet.TunableWhite.CoolRatedLm);
                coolRatedLm.Columns.Add(FeatureSet.TunableWhite.CoolRatedLm, typeof(ushort));
                coolRatedLm.Rows.Add(Model.CoolRatedLm.Value);
                FeatureItemData coolRatedLmData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolRatedLm, FeatureData = coolRatedLm };

                DataTable coolRatedCurrent = new DataTable(FeatureSet.TunableWhite.CoolRatedCurrent);
                coolRatedCurrent.Columns.Add(FeatureSet.TunableWhite.CoolRatedCurrent, typeof(ushort));
                coolRatedCurrent.Rows.Add(Model.CoolRatedCurrent.Value);
                FeatureItemData coolRatedCurrentData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolRatedCurrent, FeatureData = coolRatedCurrent };

                DataTable coolAOC = new DataTable(FeatureSet.TunableWhite.CoolAOC);
                coolAOC.Columns.Add(FeatureSet.TunableWhite.CoolAOC, typeof(ushort));
                coolAOC.Rows.Add(Model.CoolAOC.Value);
                FeatureItemData coolAOCData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.CoolAOC, FeatureData = coolAOC };


                DataTable warmX = new DataTable(FeatureSet.TunableWhite.WarmX);
                warmX.Columns.Add(FeatureSet.TunableWhite.WarmX, typeof(ushort));
                warmX.Rows.Add(Model.WarmX.Value);
                FeatureItemData warmXData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmX, FeatureData = warmX };

                DataTable warmY = new DataTable(FeatureSet.TunableWhite.WarmY);
                warmY.Columns.Add(FeatureSet.TunableWhite.WarmY, typeof(ushort));
                warmY.Rows.Add(Model.WarmY.Value);
                FeatureItemData warmYData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmY, FeatureData = warmY };

                DataTable tcPhysicalWarmest = new DataTable(FeatureSet.TunableWhite.TcPhysicalWarmest);
                tcPhysicalWarmest.Columns.Add(FeatureSet.TunableWhite.TcPhysicalWarmest, typeof(ushort));
                tcPhysicalWarmest.Rows.Add(Model.TcPhysicalWarmest.Value);
                FeatureItemData tcPhysicalWarmestData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcPhysicalWarmest, FeatureData = tcPhysicalWarmest };

                DataTable lightOutputOverTc = new DataTable(FeatureSet.TunableWhite.LightOutputOverTc);
                // LightOutputOverTc is the one byte-typed value among the warm settings; it
                // occupies a single byte in the device buffer as well.
                lightOutputOverTc.Columns.Add(FeatureSet.TunableWhite.LightOutputOverTc, typeof(byte));
                lightOutputOverTc.Rows.Add(Model.LightOutputOverTc.Value);
                FeatureItemData lightOutputOverTcData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.LightOutputOverTc, FeatureData = lightOutputOverTc };

                DataTable warmRatedLm = new DataTable(FeatureSet.TunableWhite.WarmRatedLm);
                warmRatedLm.Columns.Add(FeatureSet.TunableWhite.WarmRatedLm, typeof(ushort));
                warmRatedLm.Rows.Add(Model.WarmRatedLm.Value);
                FeatureItemData warmRatedLmData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmRatedLm, FeatureData = warmRatedLm };

                DataTable warmRatedCurrent = new DataTable(FeatureSet.TunableWhite.WarmRatedCurrent);
                warmRatedCurrent.Columns.Add(FeatureSet.TunableWhite.WarmRatedCurrent, typeof(ushort));
                warmRatedCurrent.Rows.Add(Model.WarmRatedCurrent.Value);
                FeatureItemData warmRatedCurrentData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmRatedCurrent, FeatureData = warmRatedCurrent };

                DataTable warmAOC = new DataTable(FeatureSet.TunableWhite.WarmAOC);
                warmAOC.Columns.Add(FeatureSet.TunableWhite.WarmAOC, typeof(ushort));
                warmAOC.Rows.Add(Model.WarmAOC.Value);
                FeatureItemData warmAOCData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.WarmAOC, FeatureData = warmAOC };

                #endregion Version 4

                #region Add Feature item data

                // Items are keyed by name, so the insertion order here does not affect loading,
                // which looks each one up by key.
                data.ItemData.Add(configurationMethodData.ItemName, configurationMethodData);
                data.ItemData.Add(coolXData.ItemName, coolXData);
                data.ItemData.Add(coolYData.ItemName, coolYData);
                data.ItemData.Add(tcPhysicalCoolestData.ItemName, tcPhysicalCoolestData);
                data.ItemData.Add(coolRatedLmData.ItemName, coolRatedLmData);
                data.ItemData.Add(coolRatedCurrentData.ItemName, coolRatedCurrentData);
                data.ItemData.Add(warmXData.ItemName, warmXData);
                data.ItemData.Add(warmYData.ItemName, warmYData);
                data.ItemData.Add(tcPhysicalWarmestData.ItemName, tcPhysicalWarmestData);
                data.ItemData.Add(warmRatedLmData.ItemName, warmRatedLmData);
                data.ItemData.Add(warmRatedCurrentData.ItemName, warmRatedCurrentData);
                data.ItemData.Add(lightOutputOverTcData.ItemName, lightOutputOverTcData);
                data.ItemData.Add(coolAOCData.ItemName, coolAOCData);
                data.ItemData.Add(warmAOCData.ItemName, warmAOCData);

                #endregion Add Feature item data

                // DALI- TW
                DataTable dutyCycles = new DataTable();
                // The duty-cycle table is unnamed and read back by column position, not name:
                // column 0 must stay the byte duty cycle and column 1 the ushort mirek.
                dutyCycles.Columns.Add(FeatureSet.TunableWhite.DutyCycle, typeof(byte));
                dutyCycles.Columns.Add(FeatureSet.TunableWhite.Mirek, typeof(ushort));

                // One row per parameter, in list order. An empty parameter list yields an empty
                // table, which loads back as an empty list.
                foreach (DutyCyclesParameter parameter in Model.DutyCycles.Parameters)
                {
                    DataRow row = dutyCycles.NewRow();
                    row[FeatureSet.TunableWhite.DutyCycle] = parameter.DutyCycle.Value;
                    row[FeatureSet.TunableWhite.Mirek] = parameter.Mirek.Value;
                    dutyCycles.Rows.Add(row);
                }

                // Unlike the scalar items, this item's table holds many rows and uses the
                // DutyCycles key, which differs from its column names.
                FeatureItemData dutyCyclesData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.DutyCycles, FeatureData = dutyCycles };

                data.ItemData.Add(dutyCyclesData.ItemName, dutyCyclesData);

                // DALI-2 09 (TW)
                DataTable tcOffset = new DataTable(FeatureSet.TunableWhite.TcOffset);
                // Stored as a signed 16-bit column, matching the (short) cast on load and the
                // Field<Int16> read from the device.
                tcOffset.Columns.Add(FeatureSet.TunableWhite.TcOffset, typeof(Int16));
                tcOffset.Rows.Add(Model.TcOffset.Value);
                FeatureItemData tcOffsetData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.TcOffset, FeatureData = tcOffset };

                data.ItemData.Add(tcOffsetData.ItemName, tcOffsetData);

                // FlexTune Properties
                DataTable flexTuneProperties = new DataTable(FeatureSet.TunableWhite.FlexTuneProperties);
                // Stored as int and unboxed as int on load. Files without this item load it as 0.
                flexTuneProperties.Columns.Add(FeatureSet.TunableWhite.FlexTuneProperties, typeof(int));
                flexTuneProperties.Rows.Add(Model.FlexTuneProperties.Value);
                FeatureItemData flexTuneData = new FeatureItemData() { ItemName = FeatureSet.TunableWhite.FlexTuneProperties, FeatureData = flexTuneProperties };

                data.ItemData.Add(flexTuneData.ItemName, flexTuneData);
            }

            return data;
        }

        /// <summary>
        /// Works on a clone of Model, so the live model is untouched until the caller applies the
        /// result. Returns null when the file cannot be converted to the model's version. When
        /// allowLoadingConfiguration is false, the clone is only validated and returned unchanged.
        /// </summary>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // The clone is taken before conversion so that a failed load leaves nothing
            // half-applied.
            TunableWhiteWithoutDALI209ViewModelData viewModel = (TunableWhiteWithoutDALI209ViewModelData)Model.Clone();

            // LoadFeatureData converts the data in place to the model's version, so every lookup
            // below reads the converted items.
            if (!LoadFeatureData(data, Model.FeatureVersion))
            {
                return null;
            }

            if (allowLoadingConfiguration)
            {
                // Events stay suspended while all fields and ranges are assigned, and resume only
                // after the ranges are set.
                viewModel.SuspendEvents();

                // Only FlexTuneProperties is checked for presence. Every other key is read
                // directly and is expected to exist after conversion.
                FeatureItemData configurationMethod = data.ItemData[FeatureSet.TunableWhite.ConfigurationMethod];
                // The cast unboxes the stored object and must match the column type written by
                // GetFeatureData.
                viewModel.ConfigurationMethod.Value = (byte)configurationMethod.FeatureData.Rows[0][FeatureSet.TunableWhite.ConfigurationMethod];

                #region Version 4

                FeatureItemData coolX = data.ItemData[FeatureSet.TunableWhite.CoolX];
                viewModel.CoolX.Value = (ushort)coolX.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolX];

                FeatureItemData coolY = data.ItemData[FeatureSet.TunableWhite.CoolY];
                viewModel.CoolY.Value = (ushort)coolY.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolY];

                FeatureItemData tcPhysicalCoolest = data.ItemData[FeatureSet.TunableWhite.TcPhysicalCoolest];
                viewModel.TcPhysicalCoolest.Value = (ushort)tcPhysicalCoolest.FeatureData.Rows[0][FeatureSet.TunableWhite.TcPhysicalCoolest];

                FeatureItemData coolRatedLm = data.ItemData[FeatureSet.TunableWhite.CoolRatedLm];
                viewModel.CoolRatedLm.Value = (ushort)coolRatedLm.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolRatedLm];

                FeatureItemData coolRatedCurrent = data.ItemData[FeatureSet.TunableWhite.CoolRatedCurrent];
                viewModel.CoolRatedCurrent.Value = (ushort)coolRatedCurrent.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolRatedCurrent];

                FeatureItemData coolAOC = data.ItemData[FeatureSet.TunableWhite.CoolAOC];
                viewModel.CoolAOC.Value = (ushort)coolAOC.FeatureData.Rows[0][FeatureSet.TunableWhite.CoolAOC];


                FeatureItemData warmX = data.ItemData[FeatureSet.TunableWhite.WarmX];
                viewModel.WarmX.Value = (ushort)warmX.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmX];

                FeatureItemData warmY = data.ItemData[FeatureSet.TunableWhite.WarmY];
                viewModel.WarmY.Value = (ushort)warmY.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmY];

                FeatureItemData tcPhysicalWarmest = data.ItemData[FeatureSet.TunableWhite.TcPhysicalWarmest];
                viewModel.TcPhysicalWarmest.Value = (ushort)tcPhysicalWarmest.FeatureData.Rows[0][FeatureSet.TunableWhite.TcPhysicalWarmest];

                FeatureItemData lightOutputOverTc = data.ItemData[FeatureSet.TunableWhite.LightOutputOverTc];
                viewModel.LightOutputOverTc.Value = (byte)lightOutputOverTc.FeatureData.Rows[0][FeatureSet.TunableWhite.LightOutputOverTc];

                FeatureItemData warmRatedLm = data.ItemData[FeatureSet.TunableWhite.WarmRatedLm];
                viewModel.WarmRatedLm.Value = (ushort)warmRatedLm.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmRatedLm];

                FeatureItemData warmRatedCurrent = data.ItemData[FeatureSet.TunableWhite.WarmRatedCurrent];
                viewModel.WarmRatedCurrent.Value = (ushort)warmRatedCurrent.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmRatedCurrent];

                FeatureItemData warmAOC = data.ItemData[FeatureSet.TunableWhite.WarmAOC];
                viewModel.WarmAOC.Value = (ushort)warmAOC.FeatureData.Rows[0][FeatureSet.TunableWhite.WarmAOC];

                #endregion Version 4

                // FlexTuneProperties is set before the duty cycles are rebuilt, because each new
                // parameter takes the current FlexTune value.
                if (data.ItemData.ContainsKey(FeatureSet.TunableWhite.FlexTuneProperties))
                {
                    FeatureItemData flexTuneProperties = data.ItemData[FeatureSet.TunableWhite.FlexTuneProperties];
                    viewModel.FlexTuneProperties.Value = (int)flexTuneProperties.FeatureData.Rows[0][FeatureSet.TunableWhite.FlexTuneProperties];
                }
                else 
                {
                    // Files without the FlexTune item reset it to 0 instead of keeping the clone's
                    // previous value.
                    viewModel.FlexTuneProperties.Value = 0; 
                }

                FeatureItemData dutyCycles = data.ItemData[FeatureSet.TunableWhite.DutyCycles];

                // Replaces the clone's duty-cycle list with the file's rows.
                Hydrate(dutyCycles.FeatureData, viewModel);

                FeatureItemData tempCompOffset = data.ItemData[FeatureSet.TunableWhite.TcOffset];
                // The (short) cast matches the Int16 column written on save.
                viewModel.TcOffset.Value = (short)tempCompOffset.FeatureData.Rows[0][FeatureSet.TunableWhite.TcOffset];

                // Ranges are set after the values. The AOC limits come from the model, and for
                // version 1 the Tc limits come from the physical warmest and coolest values just
                // loaded.
                Hydrate(viewModel);

                viewModel.ResumeEvents();
            }

            // Validation runs in both branches, so the caller always gets a validated model, even
            // when no configuration was loaded.
            viewModel.Validate();

            return viewModel;
        }

        /// <summary>
        /// Issues two reads, one for the value group and one for the Tc offset group. Each is
        /// tagged with the same name that HandleFeatureDataReceived later dispatches on.
        /// </summary>
        public override void ReadConfiguration()
        {
            TunableWhiteScript script = (TunableWhiteScript)Script;
            Action action = () => script.ConfigureNode(ReadNode);
            Action timeoutOverrideAction = () => script.ClearTcOffset(ReadNode);
            ExecuteReadWriteFunction(action, FeatureSet.TunableWhite.Values);
            ExecuteReadWriteFunction(timeoutOverrideAction, FeatureSet.TunableWhite.TcOffsetValues);
        }

        /// <summary>
        /// Writes the value group first and then the Tc offset group, both taken from Model rather
        /// than TempModel.
        /// </summary>
        public override void WriteConfiguration()
        {
            WriteValues();
            WriteTempCompValues();
        }

        /// <summary>
        /// Routes incoming device data by feature name into TempModel; names that match no branch
        /// are ignored.
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            if (featureName == FeatureSet.TunableWhite.Values)
            {
                // Copies the whole value group, including the duty cycles and ranges, into
                // TempModel.
                Hydrate();
            }
            else if (featureName == FeatureSet.TunableWhite.TcOffsetValues)
            {
                ReadTempCompValues();
            }
            else if (featureName == FeatureSet.TunableWhite.FlexTuneProperties)
            {
                // An empty table is skipped, leaving both FlexTuneProperties and the duty cycles
                // unchanged.
                DataTable data = Script.GetData(FeatureSet.TunableWhite.FlexTuneProperties);
                if (data.Rows.Count > 0)
                {
                    TempModel.FlexTuneProperties.Value = data.Rows[0].Field<int>(FeatureSet.TunableWhite.FlexTuneProperties);
                    // The duty cycles are rebuilt from the script's latest table so that every
                    // parameter carries the new FlexTune value.
                    DataTable newData = Script.GetData(FeatureSet.TunableWhite.DutyCycles);
                    Hydrate(newData, TempModel);
                }
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Typed view of the base model. The cast throws InvalidCastException if the base holds a
        /// different model type.
        /// </summary>
        private TunableWhiteWithoutDALI209ViewModelData Model
        {
            get
            {
                return (TunableWhiteWithoutDALI209ViewModelData)base.Model;
            }
        }

        /// <summary>
        /// Typed view of the base temp model, the target of every device read in this class.
        /// </summary>
        private TunableWhiteWithoutDALI209ViewModelData TempModel
        {
            get
            {
                return (TunableWhiteWithoutDALI209ViewModelData)base.TempModel;
            }
        }

        /// <summary>
        /// Returns true only when the data is converted to targetVersion. Each failure reports an
        /// error and returns false. A converter-approved version jump between 1 or below and 2, in
        /// either direction, is still refused. For example, data at version 1 with target 2 gives
        /// Invalid_Feature_Data_Loaded. An exception during conversion is reported as invalid
        /// loaded data.
        /// </summary>
        private bool LoadFeatureData(FeatureData data, int targetVersion)
        {
            IFeatureConversion conversion = new FeatureVersionConverter();

            if (conversion.ConversionPossible(data, targetVersion))
            {
                List<string> messages = new List<string>();

                try
                {
                    // Checked before ConvertData, so a refused jump never modifies the data.
                    if (data.FeatureVersion <= 1 && targetVersion == 2)
                    {
                        InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
                        return false;
                    }

                    if (data.FeatureVersion == 2 && targetVersion <= 1)
                    {
                        InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
                        return false;
                    }

                    conversion.ConvertData(data, targetVersion, messages);
                }
                catch (Exception)
                {
                    //Conversion failed                    
                    InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                    return false;
                }
            }
            else
            {
                // This message uses the handler's own FeatureId and the file's version, while the
                // other messages use the file's FeatureId.
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion), null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the value group from the script's tables into TempModel. Each table must have at
        /// least one row, and Field&lt;T&gt; requires the stored type to match T exactly, or it
        /// throws.
        /// </summary>
        private void Hydrate()
        {
            //Read configration from device
            TunableWhiteWithoutDALI209ViewModelData tempViewModel = TempModel;

            DataTable configurationMethod = Script.GetData(FeatureSet.TunableWhite.ConfigurationMethod);
            tempViewModel.ConfigurationMethod.Value = configurationMethod.Rows[0].Field<byte>(FeatureSet.TunableWhite.ConfigurationMethod);

            #region Version 4

            DataTable coolX = Script.GetData(FeatureSet.TunableWhite.CoolX);
            tempViewModel.CoolX.Value = coolX.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolX);

            DataTable coolY = Script.GetData(FeatureSet.TunableWhite.CoolY);
            tempViewModel.CoolY.Value = coolY.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolY);

            DataTable tcPhysicalCoolest = Script.GetData(FeatureSet.TunableWhite.TcPhysicalCoolest);
            tempViewModel.TcPhysicalCoolest.Value = tcPhysicalCoolest.Rows[0].Field<ushort>(FeatureSet.TunableWhite.TcPhysicalCoolest);

            DataTable coolRatedLm = Script.GetData(FeatureSet.TunableWhite.CoolRatedLm);
            tempViewModel.CoolRatedLm.Value = coolRatedLm.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolRatedLm);

            DataTable coolRatedCurrent = Script.GetData(FeatureSet.TunableWhite.CoolRatedCurrent);
            tempViewModel.CoolRatedCurrent.Value = coolRatedCurrent.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolRatedCurrent);

            DataTable coolAOC = Script.GetData(FeatureSet.TunableWhite.CoolAOC);
            tempViewModel.CoolAOC.Value = coolAOC.Rows[0].Field<ushort>(FeatureSet.TunableWhite.CoolAOC);


            DataTable warmX = Script.GetData(FeatureSet.TunableWhite.WarmX);
            tempViewModel.WarmX.Value = warmX.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmX);

            DataTable warmY = Script.GetData(FeatureSet.TunableWhite.WarmY);
            tempViewModel.WarmY.Value = warmY.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmY);

            DataTable tcPhysicalWarmest = Script.GetData(FeatureSet.TunableWhite.TcPhysicalWarmest);
            tempViewModel.TcPhysicalWarmest.Value = tcPhysicalWarmest.Rows[0].Field<ushort>(FeatureSet.TunableWhite.TcPhysicalWarmest);

            DataTable lightOutputOverTc = Script.GetData(FeatureSet.TunableWhite.LightOutputOverTc);
            tempViewModel.LightOutputOverTc.Value = lightOutputOverTc.Rows[0].Field<byte>(FeatureSet.TunableWhite.LightOutputOverTc);

            DataTable warmRatedLm = Script.GetData(FeatureSet.TunableWhite.WarmRatedLm);
            tempViewModel.WarmRatedLm.Value = warmRatedLm.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmRatedLm);

            DataTable warmRatedCurrent = Script.GetData(FeatureSet.TunableWhite.WarmRatedCurrent);
            tempViewModel.WarmRatedCurrent.Value = warmRatedCurrent.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmRatedCurrent);

            DataTable warmAOC = Script.GetData(FeatureSet.TunableWhite.WarmAOC);
            tempViewModel.WarmAOC.Value = warmAOC.Rows[0].Field<ushort>(FeatureSet.TunableWhite.WarmAOC);

            #endregion

            // The duty cycles use TempModel's current FlexTuneProperties, which this method does
            // not read from the device.
            DataTable dutyCycles = Script.GetData(FeatureSet.TunableWhite.DutyCycles);

            Hydrate(dutyCycles, tempViewModel);

            // Applies the AOC and version-1 Tc ranges after the new values are in place.
            Hydrate(tempViewModel);
        }

        /// <summary>
        /// Builds the 95-byte value buffer. Byte 0 holds the configuration method, bytes 1–10 five
        /// cool pairs, bytes 11–20 five warm pairs and byte 21 the light output. Bytes 22–23 and
        /// 30–31 hold the AOC values, and bytes 32–94 hold 21 duty-cycle triples. Each 16-bit value
        /// contributes the first two bytes returned by Conversion.ToBigEndianByteArray, in that
        /// order.
        /// </summary>
        private void WriteValues()
        {
            byte[] coolXLittleEndianBytes = Conversion.ToBigEndianByteArray(Model.CoolX.Value);
            byte[] coolYLittleEndianBytes = Conversion.ToBigEndianByteArray(Model.CoolY.Value);
            byte[] coolTemperatureLittleEndianBytes = Conversion.ToBigEndianByteArray((ushort)Model.TcPhysicalCoolest.Value);
            byte[] coolRatedLmLittleEndianBytes = Conversion.ToBigEndianByteArray((ushort)Model.CoolRatedLm.Value);
            byte[] coolRatedCurrentLittleEndianBytes = Conversion.ToBigEndianByteArray((ushort)Model.CoolRatedCurrent.Value);
            byte[] coolAocLittleEndianBytes = Conversion.ToBigEndianByteArray(Model.CoolAOC.Value);


            byte[] warmXLittleEndianBytes = Conversion.ToBigEndianByteArray(Model.WarmX.Value);
            byte[] warmYLittleEndianBytes = Conversion.ToBigEndianByteArray(Model.WarmY.Value);
            byte[] warmTemperatureLittleEndianBytes = Conversion.ToBigEndianByteArray((ushort)Model.TcPhysicalWarmest.Value);
            byte[] warmRatedLmLittleEndianBytes = Conversion.ToBigEndianByteArray((ushort)Model.WarmRatedLm.Value);
            byte[] warmRatedCurrentLittleEndianBytes = Conversion.ToBigEndianByteArray((ushort)Model.WarmRatedCurrent.Value);
            byte[] warmAocLittleEndianBytes = Conversion.ToBigEndianByteArray(Model.WarmAOC.Value);

            // The size is 32 header bytes plus 21 × 3 duty-cycle bytes: 32 + 63 = 95.
            byte[] values = new byte[95];

            #region Cool
            values[0] = Model.ConfigurationMethod.Value;

            values[1] = coolXLittleEndianBytes[0];
            values[2] = coolXLittleEndianBytes[1];

            values[3] = coolYLittleEndianBytes[0];
            values[4] = coolYLittleEndianBytes[1];

            values[5] = coolTemperatureLittleEndianBytes[0];
            values[6] = coolTemperatureLittleEndianBytes[1];

            values[7] = coolRatedLmLittleEndianBytes[0];
            values[8] = coolRatedLmLittleEndianBytes[1];

            values[9] = coolRatedCurrentLittleEndianBytes[0];
            values[10] = coolRatedCurrentLittleEndianBytes[1];
            #endregion

            #region Warm
            values[11] = warmXLittleEndianBytes[0];
            values[12] = warmXLittleEndianBytes[1];

            values[13] = warmYLittleEndianBytes[0];
            values[14] = warmYLittleEndianBytes[1];

            values[15] = warmTemperatureLittleEndianBytes[0];
            values[16] = warmTemperatureLittleEndianBytes[1];

            values[17] = warmRatedLmLittleEndianBytes[0];
            values[18] = warmRatedLmLittleEndianBytes[1];

            values[19] = warmRatedCurrentLittleEndianBytes[0];
            values[20] = warmRatedCurrentLittleEndianBytes[1];

            values[21] = Model.LightOutputOverTc.Value;
            #endregion

            #region Common
            // Bytes 24–29 are never assigned and are sent as zero.
            values[22] = coolAocLittleEndianBytes[0];
            values[23] = coolAocLittleEndianBytes[1];

            values[30] = warmAocLittleEndianBytes[0];
            values[31] = warmAocLittleEndianBytes[1];
            #endregion

            #region Duty cycles
            // Exactly 21 parameters are read, so the list must hold at least 21; any extra entries
            // are not written. For index 20, offset = 32 + 60 = 92, filling bytes 92–94, the last
            // in the buffer.
            for (int index = 0; index < 21; index++)
            {
                DutyCyclesParameter parameter = Model.DutyCycles.Parameters[index];
                byte[] mirekBytes = Conversion.ToBigEndianByteArray(parameter.Mirek.Value);
                int offset = 32 + (index * 3);

                values[offset] = parameter.DutyCycle.Value;
                values[offset + 1] = mirekBytes[0];
                values[offset + 2] = mirekBytes[1];
            }
            #endregion

            TunableWhiteScript script = (TunableWhiteScript)Script;
            // The lambda captures the finished buffer, which is queued for the write node when
            // ExecuteReadWriteFunction runs the action.
            Action action = () => script.QueueValues(values, WriteNode);
            ExecuteReadWriteFunction(action, FeatureSet.TunableWhite.Values);
        }

        /// <summary>
        /// Sends the Tc offset as its own group, converted from the model's signed value to a byte
        /// array.
        /// </summary>
        private void WriteTempCompValues()
        {
            byte[] tempComp = Conversion.ToBigEndianByteArray(Model.TcOffset.Value);

            TunableWhiteScript script = (TunableWhiteScript)Script;
            Action timeoutOverrideAction = () => script.QueueTcOffsetValues(tempComp, WriteNode);
            ExecuteReadWriteFunction(timeoutOverrideAction, FeatureSet.TunableWhite.TcOffsetValues);
        }

        /// <summary>
        /// Copies the device's Tc offset into TempModel. The table must have a row, and its column
        /// must be Int16 for Field&lt;Int16&gt; to succeed.
        /// </summary>
        private void ReadTempCompValues()
        {
            DataTable tempComp = Script.GetData(FeatureSet.TunableWhite.TcOffset);
            TempModel.TcOffset.Value = tempComp.Rows[0].Field<Int16>(FeatureSet.TunableWhite.TcOffset);
        }

        /// <summary>
        /// Sets value ranges from other model values. Cool and warm AOC share the same CCT minimum
        /// and maximum. Only for feature version 1, the warmest physical temperature becomes the
        /// minimum and the coolest the maximum of four Tc ranges. For example, warmest 2700 and
        /// coolest 6500 set each range to 2700–6500.
        /// </summary>
        private void Hydrate(TunableWhiteWithoutDALI209ViewModelData model)
        {
            model.CoolAOC.Max = model.CctMaximumAoc;
            model.CoolAOC.Min = model.CctMinimumAoc;
            //WarmAOC.
            model.WarmAOC.Max = model.CctMaximumAoc;
            model.WarmAOC.Min = model.CctMinimumAoc;
            int ver = model.FeatureVersion;
            if (ver == 1)
            {
                int a = new int();
                ushort ResultA;
                a = model.TcPhysicalWarmest.Value;
                // The ToString/TryParse round trip only succeeds for values from 0 to 65535. If
                // either value is outside that range, all four Tc ranges keep their previous
                // limits.
                if (ushort.TryParse(a.ToString(), out ResultA))
                {
                    a = model.TcPhysicalCoolest.Value;
                    ushort ResultB;
                    if (ushort.TryParse(a.ToString(), out ResultB))
                    {
                        model.PowerOnTc.Min = ResultA;
                        model.PowerOnTc.Max = ResultB;
                        model.SystemFailureTc.Min = ResultA;
                        model.SystemFailureTc.Max = ResultB;

                        model.TcCoolest.Min = ResultA;
                        model.TcCoolest.Max = ResultB;
                        model.TcWarmest.Min = ResultA;
                        model.TcWarmest.Max = ResultB;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the duty-cycle list, then adds one parameter per row. Column 0 is read as byte
        /// and column 1 as ushort by position, and each parameter also receives the model's current
        /// FlexTuneProperties. An empty table leaves the list empty.
        /// </summary>
        private void Hydrate(DataTable data, TunableWhiteWithoutDALI209ViewModelData viewModel)
        {
            viewModel.DutyCycles.Parameters.Clear();

            foreach (DataRow row in data.Rows)
            {
                // Direct unboxing requires the row values to be exactly byte and ushort; any other
                // stored type throws InvalidCastException.
                DutyCyclesParameter parameter = new DutyCyclesParameter((byte)row[0], (ushort)row[1], viewModel.FlexTuneProperties.Value);
                viewModel.DutyCycles.Parameters.Add(parameter);
            }
        }

        #endregion Private Methods       
        
    }    
}
