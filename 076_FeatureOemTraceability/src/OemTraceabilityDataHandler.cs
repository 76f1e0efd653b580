/*
 * Moves OEM traceability settings between the model, stored FeatureData tables and the device
 * script. SetFeatureData converts incoming data to the model's feature version, checks the
 * required items and fills a clone of Model. GetFeatureData writes each setting of a valid Model
 * into its own one-column, one-row DataTable. ReadConfiguration asks the script for each setting,
 * and HandleFeatureDataReceived stores the returned values in TempModel; WriteConfiguration sends
 * Model's values. Additional info always passes through a codec picked by the format identifier,
 * so that identifier has to be known first.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility;
using FeatureGenerics.Interfaces;
using FeatureOemTraceability;

internal class OemTraceabilityDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public OemTraceabilityDataHandler(OemTraceabilityViewModel viewModel) : base(viewModel, FeatureSet.OemTraceability)
    {
    }

    /// <summary>
    /// Model is what gets saved to FeatureData, written to the device and checked for validity;
    /// TempModel receives the values read back in HandleFeatureDataReceived.
    /// </summary>
    private OemTraceabilityViewModelData ModelData => (OemTraceabilityViewModelData)Model;
    private OemTraceabilityViewModelData TempModelData => (OemTraceabilityViewModelData)TempModel;

    /// <summary>
    /// Reports the stored validity flag of Model without running validation again.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Returns a validated copy of Model filled from data, or null when the data cannot be
    /// converted, lacks a required item or holds a DBNull value. Model itself is left unchanged,
    /// and with allowLoadingConfiguration false the copy keeps Model's current values.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        int featureVersion = Model.FeatureVersion;
        IFeatureConversion conversion = new OemTraceabilityConverter();
        // Conversion targets the version of the current Model; ConvertData's result is not kept,
        // so the steps below read data as it stands after that call.
        if (conversion.ConversionPossible(data, featureVersion))
        {
            List<string> warnings = new List<string>();
            try
            {
                conversion.ConvertData(data, featureVersion, warnings);
            }
            catch (Exception)
            {
                // Any exception thrown during conversion is reported as invalid loaded data and
                // ends the load.
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId));
                return null;
            }
        }
        else
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion));
            return null;
        }

        // Only these four items are checked; UseDynamicDateIndicator and UseDeviceUid are read
        // below through the indexer without a key check.
        if (!data.ItemData.ContainsKey(FeatureSet.OemTraceability.OemGtin) || 
            !data.ItemData.ContainsKey(FeatureSet.OemTraceability.OemIdentificationNumber) ||
            !data.ItemData.ContainsKey(FeatureSet.OemTraceability.AdditionalInfo) ||
            !data.ItemData.ContainsKey(FeatureSet.OemTraceability.FormatIdentifier))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId));
            return null;
        }

        // Values are written into a clone, so a load that stops part way through leaves Model
        // untouched.
        OemTraceabilityViewModelData newModel = (OemTraceabilityViewModelData)ModelData.Clone();

        if (allowLoadingConfiguration)
        {
            FeatureItemData gtin = data.ItemData[FeatureSet.OemTraceability.OemGtin];

            // A DBNull GTIN, identification number or additional info ends the load with null but,
            // unlike the checks above, raises no error message.
            if (gtin.FeatureData.Rows[0][FeatureSet.OemTraceability.OemGtin] == DBNull.Value)
            {
                return null;
            }

            newModel.Gtin.Value = (string)gtin.FeatureData.Rows[0][FeatureSet.OemTraceability.OemGtin];

            FeatureItemData oemIdentificationNumber = data.ItemData[FeatureSet.OemTraceability.OemIdentificationNumber];

            if (oemIdentificationNumber.FeatureData.Rows[0][FeatureSet.OemTraceability.OemIdentificationNumber] == DBNull.Value)
            {
                return null;
            }

            newModel.IdentificationNumber.Value = (string)oemIdentificationNumber.FeatureData.Rows[0][FeatureSet.OemTraceability.OemIdentificationNumber];

            FeatureItemData formatIdentifier = data.ItemData[FeatureSet.OemTraceability.FormatIdentifier];
            // Unboxing with (ushort) needs the cell to hold a ushort, as GetFeatureData writes it;
            // a cell of another numeric type throws InvalidCastException.
            newModel.FormatIdentifier.Value = (ushort)formatIdentifier.FeatureData.Rows[0][FeatureSet.OemTraceability.FormatIdentifier];

            FeatureItemData useDynamicDateIndicator = data.ItemData[FeatureSet.OemTraceability.UseDynamicDateIndicator];
            newModel.UseDynamicDateIndicator.Value = (bool)useDynamicDateIndicator.FeatureData.Rows[0][FeatureSet.OemTraceability.UseDynamicDateIndicator];

            FeatureItemData additionalInfo = data.ItemData[FeatureSet.OemTraceability.AdditionalInfo];
            if (additionalInfo.FeatureData.Rows[0][FeatureSet.OemTraceability.AdditionalInfo] == DBNull.Value)
            {
                return null;
            }
            // The codec is picked from the identifier set just above, so that assignment must stay
            // first; the codec itself may also overwrite FormatIdentifier while reading.
            CodecFactory.CreateCodec(newModel.FormatIdentifier.Value).ReadText((string)additionalInfo.FeatureData.Rows[0][FeatureSet.OemTraceability.AdditionalInfo], newModel);

            // Whether UseDeviceUid is read depends on the current Model, not on whether data
            // contains the item.
            if (ModelData.HasUseDeviceUid)
            {
                FeatureItemData useDeviceUid = data.ItemData[FeatureSet.OemTraceability.UseDeviceUid];
                newModel.UseDeviceUid.Value = (bool)useDeviceUid.FeatureData.Rows[0][FeatureSet.OemTraceability.UseDeviceUid];
            }
        }
        newModel.Validate();

        return newModel;
    }

    /// <summary>
    /// Returns a FeatureData holding only id, extension and version when Model is invalid, which
    /// also raises an error message, or when allowSaving is false; otherwise every setting is added
    /// as its own item.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        //Validate Model
        if (ModelData.IsValid)
        {
            if (allowSaving)
            {
                //Save OEM GTIN
                System.Data.DataTable oemGtinData = new System.Data.DataTable(FeatureSet.OemTraceability.OemGtin);
                // Each item is a DataTable and a single column both named after the item, with one
                // row holding the value; SetFeatureData reads it back from row 0 of that column.
                oemGtinData.Columns.Add(FeatureSet.OemTraceability.OemGtin, typeof(string));
                oemGtinData.Rows.Add(ModelData.Gtin.Value);

                FeatureItemData oemGtinItem = new FeatureItemData
                {
                    ItemName = FeatureSet.OemTraceability.OemGtin,
                    FeatureData = oemGtinData
                };
                featureData.ItemData.Add(oemGtinItem.ItemName, oemGtinItem);

                //Save OEM IdentificationNumber
                System.Data.DataTable oemIdentificationNumberData = new System.Data.DataTable(FeatureSet.OemTraceability.OemIdentificationNumber);
                oemIdentificationNumberData.Columns.Add(FeatureSet.OemTraceability.OemIdentificationNumber, typeof(string));
                oemIdentificationNumberData.Rows.Add(ModelData.IdentificationNumber.Value);

                FeatureItemData oemIdentificationNumberItem = new FeatureItemData
                {
                    ItemName = FeatureSet.OemTraceability.OemIdentificationNumber,
                    FeatureData = oemIdentificationNumberData
                };
                featureData.ItemData.Add(oemIdentificationNumberItem.ItemName, oemIdentificationNumberItem);

                //Save FormatIdentifier and AdditionalInfo
                System.Data.DataTable formatIdentifierData = new System.Data.DataTable(FeatureSet.OemTraceability.FormatIdentifier);
                // The ushort column type matches the (ushort) unboxing in SetFeatureData.
                formatIdentifierData.Columns.Add(FeatureSet.OemTraceability.FormatIdentifier, typeof(ushort));
                formatIdentifierData.Rows.Add(ModelData.FormatIdentifier.Value);

                FeatureItemData formatIdentifierItem = new FeatureItemData
                {
                    ItemName = FeatureSet.OemTraceability.FormatIdentifier,
                    FeatureData = formatIdentifierData
                };
                featureData.ItemData.Add(formatIdentifierItem.ItemName, formatIdentifierItem);

                System.Data.DataTable additionalInfoData = new System.Data.DataTable(FeatureSet.OemTraceability.AdditionalInfo);
                additionalInfoData.Columns.Add(FeatureSet.OemTraceability.AdditionalInfo, typeof(string));
                // Additional info is stored as text produced by the codec for the current format
                // identifier, and loaded back through the same codec's ReadText.
                additionalInfoData.Rows.Add(CodecFactory.CreateCodec(ModelData.FormatIdentifier.Value).WriteText(ModelData));

                FeatureItemData additionalInfoItem = new FeatureItemData
                {
                    ItemName = FeatureSet.OemTraceability.AdditionalInfo,
                    FeatureData = additionalInfoData
                };
                featureData.ItemData.Add(additionalInfoItem.ItemName, additionalInfoItem);

                //Save UseDeviceUid
                if (ModelData.HasUseDeviceUid)
                {
                    // Saved only when the model supports it, matching the HasUseDeviceUid check in
                    // SetFeatureData.
                    System.Data.DataTable useDeviceUidData = new System.Data.DataTable(FeatureSet.OemTraceability.UseDeviceUid);
                    useDeviceUidData.Columns.Add(FeatureSet.OemTraceability.UseDeviceUid, typeof(bool));
                    useDeviceUidData.Rows.Add(ModelData.UseDeviceUid.Value);

                    FeatureItemData useDeviceUidItem = new FeatureItemData
                    {
                        ItemName = FeatureSet.OemTraceability.UseDeviceUid,
                        FeatureData = useDeviceUidData
                    };
                    featureData.ItemData.Add(useDeviceUidItem.ItemName, useDeviceUidItem);
                }

                //Save UseDynamicDateIndicator
                System.Data.DataTable useDynamicDateIndicatorData = new System.Data.DataTable(FeatureSet.OemTraceability.UseDynamicDateIndicator);
                // UseDynamicDateIndicator is always saved, and SetFeatureData expects it whenever
                // configuration loading is allowed.
                useDynamicDateIndicatorData.Columns.Add(FeatureSet.OemTraceability.UseDynamicDateIndicator, typeof(bool));
                useDynamicDateIndicatorData.Rows.Add(ModelData.UseDynamicDateIndicator.Value);

                FeatureItemData useDynamicDateIndicatorItem = new FeatureItemData
                {
                    ItemName = FeatureSet.OemTraceability.UseDynamicDateIndicator,
                    FeatureData = useDynamicDateIndicatorData
                };
                featureData.ItemData.Add(useDynamicDateIndicatorItem.ItemName, useDynamicDateIndicatorItem);
            }
        }
        else
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
        }

        return featureData;
    }

    /// <summary>
    /// Requests each setting from the script through ReadNode. The format identifier is requested
    /// before the additional info because HandleFeatureDataReceived decodes additional info with
    /// TempModel's current identifier. UseDynamicDateIndicator is not read here.
    /// </summary>
    public override void ReadConfiguration()
    {
        OemTraceabilityFeatureBase script = (OemTraceabilityFeatureBase)Script;
        ExecuteReadWriteFunction(() => script.SyncGtin(ReadNode), FeatureSet.OemTraceability.OemGtin);
        ExecuteReadWriteFunction(() => script.SyncIdentificationNumber(ReadNode), FeatureSet.OemTraceability.OemIdentificationNumber);
        ExecuteReadWriteFunction(() => script.SyncFormatIdentifier(ReadNode), FeatureSet.OemTraceability.FormatIdentifier);
        ExecuteReadWriteFunction(() => script.SyncAdditionalInfo(ReadNode), FeatureSet.OemTraceability.AdditionalInfo);
        // Here the UID support flag comes from TempModel, while WriteConfiguration and
        // SetAdditionalScriptRequirements use Model.
        if (TempModelData.HasUseDeviceUid)
        {
            // The direct cast assumes the script is an OemTraceabilityWithUid whenever the flag is
            // set; another script type throws InvalidCastException.
            ExecuteReadWriteFunction(() => ((OemTraceabilityWithUid)script).ReadUseDeviceUid(ReadNode), FeatureSet.OemTraceability.UseDeviceUid);
        }
    }
    /// <summary>
    /// Sends Model's GTIN, identification number, format identifier, encoded additional info and,
    /// if supported, UseDeviceUid to the script; UseDynamicDateIndicator is not sent.
    /// </summary>
    public override void WriteConfiguration()
    {
        OemTraceabilityFeatureBase script = (OemTraceabilityFeatureBase)Script;
        ExecuteReadWriteFunction(() => script.SetGtin(ModelData.Gtin.Value, WriteNode), FeatureSet.OemTraceability.OemGtin);
        ExecuteReadWriteFunction(() => script.SetIdentificationNumber(ModelData.IdentificationNumber.Value, WriteNode), FeatureSet.OemTraceability.OemIdentificationNumber);
        ExecuteReadWriteFunction(() => script.SetFormatIdentifier(ModelData.FormatIdentifier.Value, WriteNode), FeatureSet.OemTraceability.FormatIdentifier);
        // The codec is chosen from the edited Model's format identifier, the one written above,
        // and the bytes come from the edited Model.
        ExecuteReadWriteFunction(() => script.SetAdditionalInfo(CodecFactory.CreateCodec(ModelData.FormatIdentifier.Value).WriteBinary(ModelData), WriteNode), FeatureSet.OemTraceability.AdditionalInfo);

        if (ModelData.HasUseDeviceUid)
        {
            ExecuteReadWriteFunction(() => ((OemTraceabilityWithUid)script).WriteUseDeviceUid(ModelData.UseDeviceUid.Value, WriteNode), FeatureSet.OemTraceability.UseDeviceUid);
        }
    }
    /// <summary>
    /// Copies a value the script reports into TempModel, selected by featureName; names matching
    /// none of the five branches are ignored, and only row 0 of the returned table is read.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable featureData = Script.GetData(featureName);

        if (featureName == FeatureSet.OemTraceability.OemGtin)
        {
            TempModelData.Gtin.Value = featureData.Rows[0].Field<string>(FeatureSet.OemTraceability.OemGtin);
        }
        else if (featureName == FeatureSet.OemTraceability.OemIdentificationNumber)
        {
            TempModelData.IdentificationNumber.Value = featureData.Rows[0].Field<string>(FeatureSet.OemTraceability.OemIdentificationNumber);
        }
        else if (featureName == FeatureSet.OemTraceability.FormatIdentifier)
        {
            TempModelData.FormatIdentifier.Value = featureData.Rows[0].Field<ushort>(FeatureSet.OemTraceability.FormatIdentifier);
        }
        else if (featureName == FeatureSet.OemTraceability.AdditionalInfo)
        {
            // Decoding uses whatever format identifier TempModel holds when this arrives, so the
            // identifier has to be received first; the codec may also reset that identifier.
            CodecFactory.CreateCodec(TempModelData.FormatIdentifier.Value).ReadBinary(featureData.Rows[0].Field<byte[]>(FeatureSet.OemTraceability.AdditionalInfo), TempModelData);
        }
        else if (featureName == FeatureSet.OemTraceability.UseDeviceUid)
        {
            TempModelData.UseDeviceUid.Value = featureData.Rows[0].Field<bool>(FeatureSet.OemTraceability.UseDeviceUid);
        }
    }

    /// <summary>
    /// Empty text counts as valid; any other text must consist only of printable ASCII, so 'A-1 b'
    /// passes while a tab fails. A null argument is not equal to string.Empty and reaches
    /// Regex.IsMatch, which throws ArgumentNullException.
    /// </summary>
    public bool IsAdditionalInfoValid(string additionalInfo)
    {
        if (additionalInfo != string.Empty)
        {
            return Regex.IsMatch(additionalInfo, "^[ -~]+$");   //A string between ascii 32 and 126 allowed
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Flags the script to handle UseDeviceUid only when Model supports it and the script is an
    /// OemTraceabilityWithUid; otherwise the script is left as it is.
    /// </summary>
    protected override void SetAdditionalScriptRequirements()
    {
        if (ModelData.HasUseDeviceUid && (Script is OemTraceabilityWithUid update))
        {
            update.UseDeviceUid = true;
        }
    }
}
