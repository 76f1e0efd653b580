/*
 * Moves CCT multi-channel settings between the feature view model, saved feature files and the
 * device script. For saving, GetFeatureData turns the model into three named DataTables: default
 * values, the active curve count and the curve records. SetFeatureData reads the same three tables
 * back into a clone of the model after checking them and running the version converter. For the
 * device, ReadConfiguration and WriteConfiguration hand parameterless script calls to the base
 * class. Data read from the device comes back through HandleFeatureDataReceived into TempModel,
 * and writes send a packed byte array built by the model-to-bytes overload.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

namespace FeatureCctMultiChannel
{
    /// <summary>
    /// Class to handle the exchange of feature data between feature viewmodel and feature script.
    /// </summary>
    public class CctMultiChannelDataHandler : FeatureDataHandlerBase, IFileDataHandler
    {
        /// <summary>
        /// Shifting right by 8 moves the high byte of a 16-bit value into the low byte, so each CCT
        /// value is written high byte first.
        /// </summary>
        private const int FIRST_BYTE_SHIFT = 8;

        public CctMultiChannelDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.CctMultiChannel) { }

        /// <summary>
        /// Both casts assume the base class holds CctMultiChannelViewModelData; any other model
        /// type makes them throw InvalidCastException.
        /// </summary>
        private CctMultiChannelViewModelData CctModel => (CctMultiChannelViewModelData)Model;
        private CctMultiChannelViewModelData CctTempModel => (CctMultiChannelViewModelData)TempModel;

        /// <summary>
        /// Determines whether the feature data is valid for saving or not
        /// </summary>
        /// <returns>True if the data is valid, otherwise false</returns>
        public bool IsDataValidForSaving()
        {
            // Checks the same IsValid flag that GetFeatureData checks before it builds any tables.
            return Model.IsValid;
        }

        /// <summary>
        /// Returns the feature specific information to the file generator.
        /// </summary>
        /// <param name="allowSaving">Indicates whether the saving of the data is allowed or not</param>
        /// <returns>Feature specific information</returns>
        public FeatureData GetFeatureData(bool allowSaving)
        {
            // The header is built first so that both the invalid path and the not-allowed path
            // still return a FeatureData, just with no item tables.
            FeatureData featureData = new FeatureData(FeatureSet.CctMultiChannel.FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

            if (!CctModel.IsValid)
            {
                // Reports the error and returns the empty FeatureData rather than null, so callers
                // always get an object back.
                string errorString = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
                InvokeErrorMessage(errorString, null);
                return featureData;
            }
            else if (allowSaving)
            {
                DataTable curvesRecords;
                FeatureItemData defaultValues, numberOfCctCurves  ,cctCurves;

                // Default values
                DataTable defaults = new DataTable(FeatureSet.CctMultiChannel.DefaultValues);
                // The column types (int for CCT values, byte for efficacies) match the Field<int>
                // and Field<byte> reads in HandleFeatureDataReceived and the casts in
                // SetFeatureData; changing one side alone breaks those reads.
                defaults.Columns.Add(FeatureSet.CctMultiChannel.MinCctValue, typeof(int));
                defaults.Columns.Add(FeatureSet.CctMultiChannel.MaxCctValue, typeof(int));
                defaults.Columns.Add(FeatureSet.CctMultiChannel.CctValue, typeof(int));
                defaults.Columns.Add(FeatureSet.CctMultiChannel.WarmEfficacy, typeof(byte));
                defaults.Columns.Add(FeatureSet.CctMultiChannel.ColdEfficacy, typeof(byte));
                defaults.Rows.Add(CctModel.MinCctValue.Value, CctModel.MaxCctValue.Value, CctModel.CctValue.Value, CctModel.WarmEfficacy.Value, CctModel.ColdEfficacy.Value);
                defaultValues = new FeatureItemData { ItemName = FeatureSet.CctMultiChannel.DefaultValues, FeatureData = defaults };
                featureData.ItemData.Add(defaultValues.ItemName, defaultValues);

                //number of cct curves
                DataTable cctNumber = new DataTable(FeatureSet.CctMultiChannel.NumberOfCctCurves);

                // The count column has the same name as its table, and SetFeatureData looks it up
                // by that name.
                cctNumber.Columns.Add(FeatureSet.CctMultiChannel.NumberOfCctCurves, typeof(int));
                cctNumber.Rows.Add(CctModel.NumberOfActiveCurves.Value);
                numberOfCctCurves = new FeatureItemData { ItemName = FeatureSet.CctMultiChannel.NumberOfCctCurves, FeatureData = cctNumber };
                featureData.ItemData.Add(numberOfCctCurves.ItemName, numberOfCctCurves);

                // CCT curve Records
                curvesRecords = new DataTable(FeatureSet.CctMultiChannel.CurveRecords);
                curvesRecords.Columns.Add(FeatureSet.CctMultiChannel.CurveValue, typeof(int));
                curvesRecords.Columns.Add(FeatureSet.CctMultiChannel.WarmPercentage, typeof(byte));
                curvesRecords.Columns.Add(FeatureSet.CctMultiChannel.ColdPercentage, typeof(byte));
                // Writes one row for every curve parameter in the container, active or not, while
                // the device byte array carries only NumberOfActiveCurves records.
                CctModel.CctCurves.Parameters.ForEach(x =>
                    {
                        curvesRecords.Rows.Add(x.CctCurveValueParameter.Value, x.WarmPercentageParameter.Value, x.ColdPercentageParameter.Value);
                    });
                cctCurves = new FeatureItemData { ItemName = FeatureSet.CctMultiChannel.CurveRecords, FeatureData = curvesRecords };
                featureData.ItemData.Add(cctCurves.ItemName, cctCurves);

                return featureData;
            }
            return featureData;

        }


        /// <summary>
        /// Reads the feature configuration from the device.
        /// </summary>
        public override void ReadConfiguration()
        {
            // The Values name given here is the one HandleFeatureDataReceived checks, so data read
            // from the device is matched back to this feature.
            ExecuteReadWriteFunction(ReadFeatureCctMultiChannelConfiguration, FeatureSet.CctMultiChannel.Values);
        }

        /// <summary>
        /// Writes the feature configuration to the device.
        /// </summary>
        public override void WriteConfiguration()
        {
            ExecuteReadWriteFunction(WriteFeatureCctMultiChannelConfiguration, FeatureSet.CctMultiChannel.Values);
        }


        /// <summary>
        /// Handle the event FeatureDataReceived of model 
        /// </summary>
        public override void HandleFeatureDataReceived(string featureName)
        {
            // Any other feature name is ignored; results go into TempModel, not Model.
            if (featureName == FeatureSet.CctMultiChannel.Values)
            {
                DataTable configRecords, defaultValues, cctValues;

                // Fetch global value records
                defaultValues = Script.GetData(FeatureSet.CctMultiChannel.DefaultValues);
                // Only row 0 is read; an empty table would throw IndexOutOfRangeException before
                // any field is set.
                CctTempModel.MinCctValue.Value = defaultValues.Rows[0].Field<int>(FeatureSet.CctMultiChannel.MinCctValue);
                CctTempModel.MaxCctValue.Value = defaultValues.Rows[0].Field<int>(FeatureSet.CctMultiChannel.MaxCctValue);
                CctTempModel.CctValue.Value = defaultValues.Rows[0].Field<int>(FeatureSet.CctMultiChannel.CctValue);
                CctTempModel.WarmEfficacy.Value = defaultValues.Rows[0].Field<byte>(FeatureSet.CctMultiChannel.WarmEfficacy);
                CctTempModel.ColdEfficacy.Value = defaultValues.Rows[0].Field<byte>(FeatureSet.CctMultiChannel.ColdEfficacy);

                // fetch number of active CCT Records
                cctValues = Script.GetData(FeatureSet.CctMultiChannel.NumberOfCctCurves);
                CctTempModel.NumberOfActiveCurves.Value = cctValues.Rows[0].Field<int>(FeatureSet.CctMultiChannel.NumberOfCctCurves);

                // Fetch CCT configuration
                configRecords = Script.GetData(FeatureSet.CctMultiChannel.CurveRecords);

                // Rows are mapped to curve parameters in order, and columns are read by position
                // 0, 1, 2 (curve value, warm, cold) rather than by name. The unboxing casts need
                // the cells to hold int and byte exactly.
                int cctCurveCounter = 0;
                while (cctCurveCounter < configRecords.Rows.Count)
                {
                    CctTempModel.CctCurves.Parameters[cctCurveCounter].CctCurveValueParameter.Value = (int)configRecords.Rows[cctCurveCounter][0];
                    CctTempModel.CctCurves.Parameters[cctCurveCounter].WarmPercentageParameter.Value = (byte)configRecords.Rows[cctCurveCounter][1];
                    CctTempModel.CctCurves.Parameters[cctCurveCounter].ColdPercentageParameter.Value = (byte)configRecords.Rows[cctCurveCounter][2];
                    cctCurveCounter++;
                }
            }
        }

        /// <summary>
        /// Method to set the feature data of the feature viewmodel.
        /// </summary>
        /// <param name="data">Feature data as class</param>
        /// <param name="allowLoadingEnabled">Indicates whether loading the enabled parameter is allowed or not</param>
        /// <param name="allowLoadingConfiguration">Indicates whether loading the configuration is allowed or not</param>
        public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
        {
            // Check whether the feature has all available the item data. If this is not the case return null.
            if (!data.ItemData.ContainsKey(FeatureSet.CctMultiChannel.DefaultValues) || !data.ItemData.ContainsKey(FeatureSet.CctMultiChannel.NumberOfCctCurves) || !data.ItemData.ContainsKey(FeatureSet.CctMultiChannel.CurveRecords))
            {
                // Returns null before anything is cloned if any of the three item tables is
                // missing.
                string errorString = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);

                InvokeErrorMessage(errorString, null);
                return null;
            }

            // All loaded values go into this clone, so Model stays unchanged when loading fails
            // part-way or the caller discards the result.
            CctMultiChannelViewModelData tempModelData = (CctMultiChannelViewModelData)CctModel.Clone();
            FeatureItemData itemData;
            List<string> errorDescriptions = new List<string>();

            itemData = data.ItemData[FeatureSet.CctMultiChannel.NumberOfCctCurves];

            // Handle errors and warnings.
            if (tempModelData.NumberOfActiveCurves.Max < (int)itemData.FeatureData.Rows[0][FeatureSet.CctMultiChannel.NumberOfCctCurves])
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
                return null;
            }

            // The current model's version is the version the converter is asked to convert the
            // loaded data to.
            int sourceVersion = Model.FeatureVersion;

            //Check whether the conversion is possible.
            IFeatureConversion CctMultiChannelFeatureDataConverter = new FeatureConverter();
            // Both a false ConversionPossible and an exception from ConvertData end the load with
            // an error message and a null result.
            if (CctMultiChannelFeatureDataConverter.ConversionPossible(data, sourceVersion))
            {
                try
                {
                    // errorDescriptions collects messages from the converter, but nothing after
                    // this call reads that list.
                    CctMultiChannelFeatureDataConverter.ConvertData(data, sourceVersion, errorDescriptions);
                }
                catch (Exception)
                {
                    //Handle errors which happened whilte converting the data
                    string errorString = string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId);
                    InvokeErrorMessage(errorString, null);

                    return null;
                }
            }
            else
            {
                //Handle errors, if the conversion was not possible
                string errorString = string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion);
                InvokeErrorMessage(errorString, null);

                return null;
            }

            // When loading the configuration is not allowed, the clone keeps the current model's
            // values and is still validated and returned.
            if (allowLoadingConfiguration)
            {
                itemData = data.ItemData[FeatureSet.CctMultiChannel.DefaultValues];
                tempModelData.MinCctValue.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.CctMultiChannel.MinCctValue];
                tempModelData.MaxCctValue.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.CctMultiChannel.MaxCctValue];
                tempModelData.CctValue.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.CctMultiChannel.CctValue];
                tempModelData.WarmEfficacy.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.CctMultiChannel.WarmEfficacy];
                tempModelData.ColdEfficacy.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.CctMultiChannel.ColdEfficacy];

                itemData = data.ItemData[FeatureSet.CctMultiChannel.NumberOfCctCurves];
                tempModelData.NumberOfActiveCurves.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.CctMultiChannel.NumberOfCctCurves];

                // The curve table goes through the DataTable overload, which fills a cloned
                // container that is then copied into tempModelData.
                itemData = data.ItemData[FeatureSet.CctMultiChannel.CurveRecords];

                // Read cct config records and save to temp memory.
                tempModelData.CctCurves.Copy(ReadFeatureCctMultiChannelConfiguration(itemData.FeatureData));
            }
            // Validate the target feature.
            tempModelData.Validate();

            // The returned model has been validated but not yet put in place as Model; the caller
            // decides what to do with it.
            return tempModelData;
        }


        /// <summary>
        /// Method to convert feature data table to container parameter.
        /// </summary>
        /// <param name="data">Feature data table</param>
        /// <returns>Update container parameter.</returns>
        private ContainerParameter<CctCurves> ReadFeatureCctMultiChannelConfiguration(DataTable data)
        {
            // Works on a clone of the current container, so the number of parameters filled comes
            // from the model, not from the table's row count.
            ContainerParameter<CctCurves> tempConfigData = (ContainerParameter<CctCurves>)CctModel.CctCurves.Clone();
            // Fill temp cct config data container
            int configCounter = 0;
            // The table needs at least as many rows as the container has parameters, or
            // Rows[configCounter] throws.
            while (configCounter < tempConfigData.Parameters.Count)
            {
                tempConfigData.Parameters[configCounter].CctCurveValueParameter.Value = (int)data.Rows[configCounter][0];
                // Convert.ToByte accepts any numeric cell type but throws OverflowException for
                // values outside 0 to 255, while the curve value above needs a boxed int exactly.
                tempConfigData.Parameters[configCounter].WarmPercentageParameter.Value = Convert.ToByte(data.Rows[configCounter][1]);
                tempConfigData.Parameters[configCounter].ColdPercentageParameter.Value = Convert.ToByte(data.Rows[configCounter][2]);
                ++configCounter;
            }
            return tempConfigData;
        }

        /// <summary>
        /// Method to convert feature model data to byte array.
        /// </summary>
        /// <param name="model">feature model data</param>
        /// <returns>feature data byte array</returns>
        private byte[] WriteFeatureCctMultiChannelConfiguration(CctMultiChannelViewModelData model)
        {
            // Fixed 9-byte header plus 4 bytes per active curve; with 3 active curves the array is
            // 9 + 3 * 4 = 21 bytes.
            byte[] result = new byte[9 + model.NumberOfActiveCurves.Value * 4];

            // Each CCT value is stored big-endian in two bytes. For example, 2700 (0x0A8C) gives
            // result[0] = 0x0A and result[1] = 0x8C. Only the low 16 bits of each value reach the
            // array.
            result[0] = (byte)((model.MinCctValue.Value >> FIRST_BYTE_SHIFT) & 0xFF);
            result[1] = (byte)(model.MinCctValue.Value & 0xFF);

            result[2] = (byte)((model.MaxCctValue.Value >> FIRST_BYTE_SHIFT) & 0xFF);
            result[3] = (byte)(model.MaxCctValue.Value & 0xFF);

            result[4] = (byte)((model.CctValue.Value >> FIRST_BYTE_SHIFT) & 0xFF);
            result[5] = (byte)(model.CctValue.Value & 0xFF);

            // The two efficacies are already bytes and are stored directly at offsets 6 and 7.
            result[6] = model.WarmEfficacy.Value;
            result[7] = model.ColdEfficacy.Value;
            // The count is written as one byte, so only its low 8 bits are kept, but the array
            // length and the loop below use the full value.
            result[8] = (byte)(model.NumberOfActiveCurves.Value & 0xFF);

            //fill record
            int cctValRecStartId = 9;
            int index=0;
            // Only the first NumberOfActiveCurves parameters are packed, in container order. Each
            // record holds the curve value high byte and low byte, then warm percentage, then cold
            // percentage.
            while (index < model.NumberOfActiveCurves.Value)
            {
                int cctValue = model.CctCurves.Parameters[index].CctCurveValueParameter.Value;
                result[cctValRecStartId + 0] =(byte)((cctValue >> FIRST_BYTE_SHIFT) & 0xFF);
                result[cctValRecStartId + 1] =(byte)((cctValue) & 0xFF);

                result[cctValRecStartId + 2] = model.CctCurves.Parameters[index].WarmPercentageParameter.Value;
                result[cctValRecStartId + 3] = model.CctCurves.Parameters[index].ColdPercentageParameter.Value;

                // Moves to the next 4-byte record: offsets 9, 13, 17 and so on.
                cctValRecStartId += 4;
                index++;
            }


            return result;
        }

        /// <summary>
        /// The parameterless read passed to ExecuteReadWriteFunction casts Script to
        /// CctMultiChannelScript and calls ReadValues with ReadNode.
        /// </summary>
        private void ReadFeatureCctMultiChannelConfiguration()
        {
            ((CctMultiChannelScript)Script).ReadValues(ReadNode);
        }
        /// <summary>
        /// The parameterless write passed to ExecuteReadWriteFunction packs CctModel (Model, not
        /// TempModel) into bytes and passes them with WriteNode to the script's WriteValues.
        /// </summary>
        private void WriteFeatureCctMultiChannelConfiguration()
        {
            ((CctMultiChannelScript)(Script)).WriteValues(WriteFeatureCctMultiChannelConfiguration(CctModel), WriteNode);
        }

    }
}
