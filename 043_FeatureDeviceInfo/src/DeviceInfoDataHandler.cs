/*
 * Moves six device-info text values between the view model, a saved file format and the device
 * script. GetFeatureData packs each value of the current model into a one-column, one-row
 * DataTable stored under its item name. SetFeatureData converts the loaded data to this model's
 * version, checks that all six items exist, then copies them into a clone of the model and returns
 * that clone validated, or null on any failure. HandleFeatureDataReceived writes values read back
 * from the device into the temporary model, while ReadConfiguration and WriteConfiguration pass
 * one script call per item to ExecuteReadWriteFunction.
 */
using FeatureDeviceInfo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Combines the file save/load methods of IFileDataHandler with the device read/write overrides of
/// FeatureDataHandlerBase.
/// </summary>
internal class DeviceInfoDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public DeviceInfoDataHandler(DeviceInfoViewModel viewModel) : base(viewModel, FeatureSet.DeviceInfo)
    {
    }

    /// <summary>
    /// Both casts throw InvalidCastException if the base class holds a model of another type, so
    /// the constructor's view model must supply DeviceInfoViewModelData.
    /// </summary>
    private DeviceInfoViewModelData ModelData => (DeviceInfoViewModelData)Model;
    private DeviceInfoViewModelData TempModelData => (DeviceInfoViewModelData)TempModel;

    /// <summary>
    /// Result always carries the feature id, extension and version. If the model is invalid, an
    /// error is raised and Result has no items. If allowSaving is false, Result is also empty, but
    /// no error is raised.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData Result = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (ModelData.IsValid)
        {
            if (allowSaving)
            {
                {
                    // Each brace block keeps its own Temp and Data in a separate scope, so the
                    // same local names can be reused for all six items.
                    FeatureItemData Temp = new FeatureItemData();
                    Temp.ItemName = FeatureSet.DeviceInfo.DeviceModel;

                    // The table name, the column name and the item key are the same string,
                    // because SetFeatureData finds the value by that key and column name in row 0.
                    DataTable Data = new DataTable(FeatureSet.DeviceInfo.DeviceModel);
                    Data.Columns.Add(FeatureSet.DeviceInfo.DeviceModel, typeof(string));
                    Data.Rows.Add(ModelData.DeviceModel.Value);

                    Temp.FeatureData = Data;
                    Result.ItemData.Add(Temp.ItemName, Temp);
                }
                {
                    FeatureItemData Temp = new FeatureItemData();
                    Temp.ItemName = FeatureSet.DeviceInfo.DeviceLabel;

                    DataTable Data = new DataTable(FeatureSet.DeviceInfo.DeviceLabel);
                    Data.Columns.Add(FeatureSet.DeviceInfo.DeviceLabel, typeof(string));
                    Data.Rows.Add(ModelData.DeviceLabel.Value);

                    Temp.FeatureData = Data;
                    Result.ItemData.Add(Temp.ItemName, Temp);
                }
                {
                    FeatureItemData Temp = new FeatureItemData();
                    Temp.ItemName = FeatureSet.DeviceInfo.OrderCode;

                    DataTable Data = new DataTable(FeatureSet.DeviceInfo.OrderCode);
                    Data.Columns.Add(FeatureSet.DeviceInfo.OrderCode, typeof(string));
                    Data.Rows.Add(ModelData.OrderCode.Value);

                    Temp.FeatureData = Data;
                    Result.ItemData.Add(Temp.ItemName, Temp);
                }
                {
                    FeatureItemData Temp = new FeatureItemData();
                    Temp.ItemName = FeatureSet.DeviceInfo.LedReferenceBinCode;

                    DataTable Data = new DataTable(FeatureSet.DeviceInfo.LedReferenceBinCode);
                    Data.Columns.Add(FeatureSet.DeviceInfo.LedReferenceBinCode, typeof(string));
                    Data.Rows.Add(ModelData.LedRefBinCode.Value);

                    Temp.FeatureData = Data;
                    Result.ItemData.Add(Temp.ItemName, Temp);
                }
                {
                    FeatureItemData Temp = new FeatureItemData();
                    Temp.ItemName = FeatureSet.DeviceInfo.LedColorCode;

                    DataTable Data = new DataTable(FeatureSet.DeviceInfo.LedColorCode);
                    Data.Columns.Add(FeatureSet.DeviceInfo.LedColorCode, typeof(string));
                    Data.Rows.Add(ModelData.LedColorCode.Value);

                    Temp.FeatureData = Data;
                    Result.ItemData.Add(Temp.ItemName, Temp);
                }
                {
                    FeatureItemData Temp = new FeatureItemData();
                    Temp.ItemName = FeatureSet.DeviceInfo.LedBinCode;

                    DataTable Data = new DataTable(FeatureSet.DeviceInfo.LedBinCode);
                    Data.Columns.Add(FeatureSet.DeviceInfo.LedBinCode, typeof(string));
                    Data.Rows.Add(ModelData.LedBinCode.Value);

                    Temp.FeatureData = Data;
                    Result.ItemData.Add(Temp.ItemName, Temp);
                }
            }
        }
        else
        {
            string ErrorMessage = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            // No details accompany this message, only the formatted text naming the feature id.
            string ErrorDetails = default(string);
            InvokeErrorMessage(ErrorMessage, ErrorDetails);
        }

        return Result;
    }

    /// <summary>
    /// The live Model is never changed here. The caller receives either null, after an error has
    /// been raised, or a separate clone holding the loaded values.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        int Version = Model.FeatureVersion;
        IFeatureConversion Converter = new FeatureVersionConverter();

        // Data whose version cannot be converted to this model's version is rejected before any
        // item is read.
        if (Converter.ConversionPossible(data, Version))
        {
            List<string> Map = new List<string>();
            try
            {
                Converter.ConvertData(data, Version, Map);
            }
            catch (Exception)
            {
                // Any exception from the converter is reported as invalid loaded data, and loading
                // stops.
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                return null;
            }
        }
        else
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, data.FeatureId, data.FeatureVersion), null);
            return null;
        }

        // This check runs after conversion, so it tests the item set in its converted form.
        if (DataHasAllItems(data) == false)
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }

        // Working on a clone keeps ModelData untouched if a cast below throws. When
        // allowLoadingConfiguration is false, the clone keeps the current values unchanged.
        DeviceInfoViewModelData TempModel = (DeviceInfoViewModelData)ModelData.Clone();

        if (allowLoadingConfiguration == true)
        {
            {
                FeatureItemData Item = data.ItemData[FeatureSet.DeviceInfo.DeviceModel];
                // A table with no rows throws here, and so does a DBNull cell, because casting
                // DBNull to string throws InvalidCastException.
                TempModel.DeviceModel.Value = (string)Item.FeatureData.Rows[0][FeatureSet.DeviceInfo.DeviceModel];
            }
            {
                FeatureItemData Item = data.ItemData[FeatureSet.DeviceInfo.DeviceLabel];
                TempModel.DeviceLabel.Value = (string)Item.FeatureData.Rows[0][FeatureSet.DeviceInfo.DeviceLabel];
            }
            {
                FeatureItemData Item = data.ItemData[FeatureSet.DeviceInfo.OrderCode];
                TempModel.OrderCode.Value = (string)Item.FeatureData.Rows[0][FeatureSet.DeviceInfo.OrderCode];
            }
            {
                FeatureItemData Item = data.ItemData[FeatureSet.DeviceInfo.LedReferenceBinCode];
                TempModel.LedRefBinCode.Value = (string)Item.FeatureData.Rows[0][FeatureSet.DeviceInfo.LedReferenceBinCode];
            }
            {
                FeatureItemData Item = data.ItemData[FeatureSet.DeviceInfo.LedColorCode];
                TempModel.LedColorCode.Value = (string)Item.FeatureData.Rows[0][FeatureSet.DeviceInfo.LedColorCode];
            }
            {
                FeatureItemData Item = data.ItemData[FeatureSet.DeviceInfo.LedBinCode];
                TempModel.LedBinCode.Value = (string)Item.FeatureData.Rows[0][FeatureSet.DeviceInfo.LedBinCode];
            }
        }

        // Validation runs even when no values were copied, so the returned clone always carries
        // fresh validity state.
        TempModel.Validate();
        return TempModel;
    }

    /// <summary>
    /// This uses the same IsValid test that GetFeatureData checks, so callers can test first and
    /// avoid the error that GetFeatureData raises.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Values read from the device go into TempModelData, not the committed model. An unrecognized
    /// featureName still fetches its table but changes nothing.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable Data = Script.GetData(featureName);

        if (featureName == FeatureSet.DeviceInfo.DeviceModel)
        {
            // Field<string> returns null for a DBNull cell instead of throwing, unlike the cast
            // used in SetFeatureData. An empty table still throws on Rows[0].
            TempModelData.DeviceModel.Value = Data.Rows[0].Field<string>(FeatureSet.DeviceInfo.DeviceModel);
        }
        else if (featureName == FeatureSet.DeviceInfo.DeviceLabel)
        {
            TempModelData.DeviceLabel.Value = Data.Rows[0].Field<string>(FeatureSet.DeviceInfo.DeviceLabel);
        }
        else if (featureName == FeatureSet.DeviceInfo.OrderCode)
        {
            TempModelData.OrderCode.Value = Data.Rows[0].Field<string>(FeatureSet.DeviceInfo.OrderCode);
        }
        else if (featureName == FeatureSet.DeviceInfo.LedReferenceBinCode)
        {
            TempModelData.LedRefBinCode.Value = Data.Rows[0].Field<string>(FeatureSet.DeviceInfo.LedReferenceBinCode);
        }
        else if (featureName == FeatureSet.DeviceInfo.LedColorCode)
        {
            TempModelData.LedColorCode.Value = Data.Rows[0].Field<string>(FeatureSet.DeviceInfo.LedColorCode);
        }
        else if (featureName == FeatureSet.DeviceInfo.LedBinCode)
        {
            TempModelData.LedBinCode.Value = Data.Rows[0].Field<string>(FeatureSet.DeviceInfo.LedBinCode);
        }
    }

    /// <summary>
    /// Each item name passed with a read call matches a branch in HandleFeatureDataReceived, which
    /// stores the value that comes back.
    /// </summary>
    public override void ReadConfiguration()
    {
        DeviceInfoFeature dviScript = (DeviceInfoFeature)Script;

        // The six reads are issued one after another, in the same item order as the write sequence
        // below.
        ExecuteReadWriteFunction(() => { dviScript.ReadDeviceModel(ReadNode); }, FeatureSet.DeviceInfo.DeviceModel);
        ExecuteReadWriteFunction(() => { dviScript.ReadDeviceLabel(ReadNode); }, FeatureSet.DeviceInfo.DeviceLabel);
        ExecuteReadWriteFunction(() => { dviScript.ReadOrderCode(ReadNode); }, FeatureSet.DeviceInfo.OrderCode);
        ExecuteReadWriteFunction(() => { dviScript.ReadLedReferenceBinCode(ReadNode); }, FeatureSet.DeviceInfo.LedReferenceBinCode);
        ExecuteReadWriteFunction(() => { dviScript.ReadLedColorCode(ReadNode); }, FeatureSet.DeviceInfo.LedColorCode);
        ExecuteReadWriteFunction(() => { dviScript.ReadLedBinCode(ReadNode); }, FeatureSet.DeviceInfo.LedBinCode);
    }

    /// <summary>
    /// Values are written from ModelData, the committed model, so edits still held only in
    /// TempModelData are not sent.
    /// </summary>
    public override void WriteConfiguration()
    {
        DeviceInfoFeature script = (DeviceInfoFeature)Script;

        ExecuteReadWriteFunction(() => { script.WriteDeviceModel(ModelData.DeviceModel.Value, WriteNode); }, FeatureSet.DeviceInfo.DeviceModel);
        ExecuteReadWriteFunction(() => { script.WriteDeviceLabel(ModelData.DeviceLabel.Value, WriteNode); }, FeatureSet.DeviceInfo.DeviceLabel);
        ExecuteReadWriteFunction(() => { script.WriteOrderCode(ModelData.OrderCode.Value, WriteNode); }, FeatureSet.DeviceInfo.OrderCode);
        ExecuteReadWriteFunction(() => { script.WriteLedReferenceBinCode(ModelData.LedRefBinCode.Value, WriteNode); }, FeatureSet.DeviceInfo.LedReferenceBinCode);
        ExecuteReadWriteFunction(() => { script.WriteLedColorCode(ModelData.LedColorCode.Value, WriteNode); }, FeatureSet.DeviceInfo.LedColorCode);
        ExecuteReadWriteFunction(() => { script.WriteLedBinCode(ModelData.LedBinCode.Value, WriteNode); }, FeatureSet.DeviceInfo.LedBinCode);
    }


    /// <summary>
    /// Requires every item that SetFeatureData indexes by key. Without this check, a missing item
    /// would throw KeyNotFoundException there instead of producing a reported error.
    /// </summary>
    private static bool DataHasAllItems(FeatureData data)
    {
        string[] NeededItemNames =
        {
            FeatureSet.DeviceInfo.DeviceLabel,
            FeatureSet.DeviceInfo.DeviceModel,
            FeatureSet.DeviceInfo.LedBinCode,
            FeatureSet.DeviceInfo.LedColorCode,
            FeatureSet.DeviceInfo.LedReferenceBinCode,
            FeatureSet.DeviceInfo.OrderCode
        };

        // All returns true only if every name is a key. With six names and one missing, for
        // example OrderCode, the result is false and loading stops. The order of the names does
        // not matter.
        return NeededItemNames.All(data.ItemData.ContainsKey);
    }
}
