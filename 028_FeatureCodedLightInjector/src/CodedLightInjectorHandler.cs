/*
 * Moves a coded light injector feature between three forms: the view model the user edits, a
 * FeatureData bundle of one-row DataTables used for saving and loading, and reads and writes
 * queued on a device script. GetFeatureData packs the current Model into tables. SetFeatureData
 * runs loaded data through a version converter, checks that the items exist, then copies the
 * values into a clone of the model. ReadEnabled and ReadConfiguration queue reads whose results
 * arrive one item at a time in HandleFeatureDataReceived, which fills TempModel rather than Model.
 * WriteEnabled and WriteConfiguration queue writes taken from Model, and configuration writes end
 * with a Crc item.
 */
using CommLayerInterface;
using FeatureCodedLightInjector;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Provides the file methods of IFileDataHandler and overrides the base class read and write hooks.
/// Every item uses a FeatureSet.CodedLightInjector name three ways: as the table name, the column
/// name and the ItemData key. The same name also tags the script operation and selects the branch
/// in HandleFeatureDataReceived.
/// </summary>
class CodedLightInjectorHandler : FeatureGenerics.DataHandler.FeatureDataHandlerBase, IFileDataHandler
{
    public CodedLightInjectorHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.CodedLightInjector)
    {
    }

    /// <summary>
    /// Casts the base Model to the concrete type on each access, so an InvalidCastException follows
    /// if the base holds any other model type.
    /// </summary>
    private CodedLightInjectorViewModelData myViewModel => (CodedLightInjectorViewModelData)Model;
    /// <summary>
    /// TempModel is the target for values read back from the device, kept apart from Model, which
    /// is what writes and GetFeatureData use.
    /// </summary>
    private CodedLightInjectorViewModelData myTempModel => (CodedLightInjectorViewModelData)TempModel;

    public bool IsDataValidForSaving()
    {
        // Only the model's own validity is consulted; the FeatureData contents play no part here.
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The header (id, extension, version) is built before any check, so every return path
        // gives a non-null object, at worst with no items.
        FeatureData ret = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model is reported and yields the header with an empty ItemData instead of
        // null, so callers must not take a returned object as proof of saved values.
        if (myViewModel.IsValid == false)
        {
            InvokeErrorMessage("Data of the FeatureViewModel is not valid!", null);
            return ret;
        }

        // With allowSaving false the result is likewise only the header with no items.
        if (allowSaving == true)
        {
            // Each item is a table named after the item, with one column of the same name and
            // exactly one row. SetFeatureData reads Rows[0] by that column name with an unboxing
            // cast, so the column type chosen here must match the cast there, e.g. ushort for
            // SymbolRate.
            DataTable tbl = new DataTable(FeatureSet.CodedLightInjector.UseCrc);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.UseCrc, typeof(bool));
            tbl.Rows.Add(myViewModel.UseCrc.Value);
            FeatureItemData fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.UseCrc, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.CrcPreloadValue);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.CrcPreloadValue, typeof(byte));
            tbl.Rows.Add(myViewModel.CrcPreloadValue.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.CrcPreloadValue, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.Imi);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.Imi, typeof(byte));
            tbl.Rows.Add(myViewModel.Imi.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.Imi, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.Ipi);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.Ipi, typeof(byte));
            tbl.Rows.Add(myViewModel.Ipi.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.Ipi, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.UseRandomData);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.UseRandomData, typeof(bool));
            tbl.Rows.Add(myViewModel.UseRandomData.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.UseRandomData, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            // Enabled is stored only for models that have the flag; SetFeatureData then requires
            // it, so a file saved this way passes that check.
            if (Model.HasEnabled == true)
            {
                DataTable enTbl = new DataTable(FeatureSet.CodedLightInjector.Enabled);
                enTbl.Columns.Add(FeatureSet.CodedLightInjector.Enabled, typeof(bool));
                enTbl.Rows.Add(myViewModel.FeatureEnabled);
                FeatureItemData fidEn = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.Enabled, FeatureData = enTbl };
                ret.ItemData.Add(fidEn.ItemName, fidEn);
            }

            tbl = new DataTable(FeatureSet.CodedLightInjector.SymbolRate);
            // SymbolRate is the only ushort item; the other numeric items are single bytes.
            tbl.Columns.Add(FeatureSet.CodedLightInjector.SymbolRate, typeof(ushort));
            tbl.Rows.Add(myViewModel.SymbolRate.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.SymbolRate, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.ModulationDepth);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.ModulationDepth, typeof(byte));
            tbl.Rows.Add(myViewModel.ModulationDepth.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.ModulationDepth, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.AbsRel);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.AbsRel, typeof(byte));
            tbl.Rows.Add(myViewModel.AbsRel.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.AbsRel, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.DataLength);
            tbl.Columns.Add(FeatureSet.CodedLightInjector.DataLength, typeof(byte));
            tbl.Rows.Add(myViewModel.DataLength.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.DataLength, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

            tbl = new DataTable(FeatureSet.CodedLightInjector.CodedLightData);
            // The payload is stored as text; a null Value ends up as a null cell, which
            // SetFeatureData rejects.
            tbl.Columns.Add(FeatureSet.CodedLightInjector.CodedLightData, typeof(string));
            tbl.Rows.Add(myViewModel.CodedLightData.Value);
            fid = new FeatureItemData() { ItemName = FeatureSet.CodedLightInjector.CodedLightData, FeatureData = tbl };
            ret.ItemData.Add(fid.ItemName, fid);

        }

        return ret;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // The model's current feature version is the target the converter brings loaded data up
        // to.
        int lastFwReleaseVersion = Model.FeatureVersion;
        IFeatureConversion cv = new CodedLightFeatureConverter();

        // Data the converter cannot handle is reported with its own id and version, and null tells
        // the caller nothing was loaded.
        if (cv.ConversionPossible(data, lastFwReleaseVersion))
        {
            List<string> errorMessages = new List<string>();
            try
            {
                // The checks that follow run on data after this call, so they see the converted
                // layout.
                cv.ConvertData(data, lastFwReleaseVersion, errorMessages);
            }
            catch (Exception)
            {
                // Any exception from conversion is turned into an invalid-data message and a null
                // result instead of propagating.
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
                return null;
            }
        }
        else
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion), null);
            return null;
        }

        // Every one of the ten value items must exist, and Enabled too when the model has an
        // enabled flag, even if only the configuration is loaded. The indexers below depend on
        // this check.
        if (IsDataInCorrectFormat(data) == false || (Model.HasEnabled && !data.ItemData.ContainsKey(FeatureSet.CodedLightInjector.Enabled)))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, FeatureId), null);
            return null;
        }

        // Loaded values go into a clone, and the clone is returned to the caller in place of
        // changing Model here.
        CodedLightInjectorViewModelData ret = (CodedLightInjectorViewModelData)myViewModel.Clone();

        // The Enabled item is read only when the caller allows it and the model has the flag; its
        // presence was already checked above.
        if (allowLoadingEnabled && Model.HasEnabled)
        {
            FeatureItemData fidEn = data.ItemData[FeatureSet.CodedLightInjector.Enabled];
            ret.FeatureEnabled = (bool)fidEn.FeatureData.Rows[0][FeatureSet.CodedLightInjector.Enabled];
        }

        if (allowLoadingConfiguration)
        {
            // These casts unbox, so the cell type must match exactly. A SymbolRate stored as byte
            // would throw InvalidCastException on the (ushort) cast, and an empty table throws on
            // Rows[0]. Neither case is caught here.
            FeatureItemData fid = data.ItemData[FeatureSet.CodedLightInjector.UseCrc];
            ret.UseCrc.Value = (bool)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.UseCrc];
     
            fid = data.ItemData[FeatureSet.CodedLightInjector.CrcPreloadValue];
            ret.CrcPreloadValue.Value = (byte)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.CrcPreloadValue];

            fid = data.ItemData[FeatureSet.CodedLightInjector.Imi];
            ret.Imi.Value = (byte)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.Imi];

            fid = data.ItemData[FeatureSet.CodedLightInjector.Ipi];
            ret.Ipi.Value = (byte)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.Ipi];

            fid = data.ItemData[FeatureSet.CodedLightInjector.UseRandomData];
            ret.UseRandomData.Value = (bool)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.UseRandomData];

            fid = data.ItemData[FeatureSet.CodedLightInjector.SymbolRate];
            ret.SymbolRate.Value = (ushort)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.SymbolRate];

            fid = data.ItemData[FeatureSet.CodedLightInjector.ModulationDepth];
            ret.ModulationDepth.Value = (byte)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.ModulationDepth];

            fid = data.ItemData[FeatureSet.CodedLightInjector.AbsRel];
            ret.AbsRel.Value = (byte)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.AbsRel];

            fid = data.ItemData[FeatureSet.CodedLightInjector.DataLength];
            ret.DataLength.Value = (byte)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.DataLength];

            fid = data.ItemData[FeatureSet.CodedLightInjector.CodedLightData];
            // A payload saved as null is stored as a null cell, which is reported as invalid data.
            if (fid.FeatureData.Rows[0].IsNull(FeatureSet.CodedLightInjector.CodedLightData))
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, FeatureId), null);
                return null;
            }
            // Reached only for a non-null cell, so the cast gives a real string.
            ret.CodedLightData.Value = (string)fid.FeatureData.Rows[0][FeatureSet.CodedLightInjector.CodedLightData];
        }

        // Validate runs on the filled clone before it is returned; the return does not depend on
        // its outcome.
        ret.Validate();
        return ret;
    }

    /// <summary>
    /// Queues a single read on ReadNode; the value arrives later through HandleFeatureDataReceived
    /// under the Enabled name.
    /// </summary>
    public override void ReadEnabled()
    {
        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadEnabled(ReadNode);
        }, FeatureSet.CodedLightInjector.Enabled);
    }

    /// <summary>
    /// Queues ten reads in a fixed order, each under its item name. Crc is not read, so it has no
    /// branch in HandleFeatureDataReceived. Script is cast on every call and must be a
    /// CodedLightScriptBase.
    /// </summary>
    public override void ReadConfiguration()
    {
        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadUseCrc(ReadNode);
        }, FeatureSet.CodedLightInjector.UseCrc);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadCrcPreloadValue(ReadNode);
        }, FeatureSet.CodedLightInjector.CrcPreloadValue);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadImi(ReadNode);
        }, FeatureSet.CodedLightInjector.Imi);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadIpi(ReadNode);
        }, FeatureSet.CodedLightInjector.Ipi);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadUseRandomData(ReadNode);
        }, FeatureSet.CodedLightInjector.UseRandomData);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadSymbolRate(ReadNode);
        }, FeatureSet.CodedLightInjector.SymbolRate);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadModulationDepth(ReadNode);
        }, FeatureSet.CodedLightInjector.ModulationDepth);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadAbsRel(ReadNode);
        }, FeatureSet.CodedLightInjector.AbsRel);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadDataLength(ReadNode);
        }, FeatureSet.CodedLightInjector.DataLength);

        ExecuteReadWriteFunction(() =>
        {
            ((CodedLightScriptBase)Script).QueueReadCodedLightData(ReadNode);
        }, FeatureSet.CodedLightInjector.CodedLightData);
    }

    /// <summary>
    /// Reset is called on the script before the Enabled write is queued; WriteConfiguration makes
    /// no such call and queues onto the script as it stands.
    /// </summary>
    public override void WriteEnabled()
    {
        CodedLightScriptBase script = (CodedLightScriptBase)Script;
        script.Reset();
        ExecuteReadWriteFunction(() =>
        {
            // Writes the Enabled flag from Model, not from TempModel.
            script.QueueWriteEnabled(Model.FeatureEnabled, WriteNode);
        }, FeatureSet.CodedLightInjector.Enabled);
    }
    /// <summary>
    /// Writes the ten value items from Model in the same order ReadConfiguration reads them, then a
    /// Crc item.
    /// </summary>
    public override void WriteConfiguration()
    {
        CodedLightScriptBase script = (CodedLightScriptBase)Script;

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteUseCrc(myViewModel.UseCrc.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.UseCrc);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteCrcPreloadValue(myViewModel.CrcPreloadValue.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.CrcPreloadValue);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteImi(myViewModel.Imi.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.Imi);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteIpi(myViewModel.Ipi.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.Ipi);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteUseRandomData(myViewModel.UseRandomData.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.UseRandomData);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteSymbolRate(myViewModel.SymbolRate.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.SymbolRate);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteModulationDepth(myViewModel.ModulationDepth.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.ModulationDepth);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteAbsRel(myViewModel.AbsRel.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.AbsRel);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteDataLength(myViewModel.DataLength.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.DataLength);

        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteCodedLightData(myViewModel.CodedLightData.Value, WriteNode);
        }, FeatureSet.CodedLightInjector.CodedLightData);

        // The Crc write takes no value from the model and is queued after every value write; a new
        // configuration item belongs before it.
        ExecuteReadWriteFunction(() =>
        {
            script.QueueWriteCrc(WriteNode);
        }, FeatureSet.CodedLightInjector.Crc);
    }

    /// <summary>
    /// Called with one item name per received result. The script returns a table whose first row
    /// holds a column named after the item; names with no branch here, such as Crc, leave TempModel
    /// unchanged.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Field<T> needs the cell's exact type. For bool, byte and ushort a null cell throws,
        // since those types are not nullable.
        DataTable dt = Script.GetData(featureName);

        if (featureName == FeatureSet.CodedLightInjector.Enabled)
        {
            // Enabled goes into TempModel even when the model has no enabled flag, because no
            // HasEnabled check is made here.
            myTempModel.FeatureEnabled = dt.Rows[0].Field<bool>(FeatureSet.CodedLightInjector.Enabled);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.UseCrc)
        {
            myTempModel.UseCrc.Value = dt.Rows[0].Field<bool>(FeatureSet.CodedLightInjector.UseCrc);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.CrcPreloadValue)
        {
            myTempModel.CrcPreloadValue.Value = dt.Rows[0].Field<byte>(FeatureSet.CodedLightInjector.CrcPreloadValue);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.Imi)
        {
            myTempModel.Imi.Value = dt.Rows[0].Field<byte>(FeatureSet.CodedLightInjector.Imi);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.Ipi)
        {
            myTempModel.Ipi.Value = dt.Rows[0].Field<byte>(FeatureSet.CodedLightInjector.Ipi);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.UseRandomData)
        {
            myTempModel.UseRandomData.Value = dt.Rows[0].Field<bool>(FeatureSet.CodedLightInjector.UseRandomData);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.SymbolRate)
        {
            myTempModel.SymbolRate.Value = dt.Rows[0].Field<ushort>(FeatureSet.CodedLightInjector.SymbolRate);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.DataLength)
        {
            myTempModel.DataLength.Value = dt.Rows[0].Field<byte>(FeatureSet.CodedLightInjector.DataLength);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.CodedLightData)
        {
            // For a null cell Field<string> yields null, so a missing payload becomes a null Value
            // instead of throwing.
            myTempModel.CodedLightData.Value = dt.Rows[0].Field<string>(FeatureSet.CodedLightInjector.CodedLightData);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.ModulationDepth)
        {
            myTempModel.ModulationDepth.Value = dt.Rows[0].Field<byte>(FeatureSet.CodedLightInjector.ModulationDepth);
            return;
        }
        if (featureName == FeatureSet.CodedLightInjector.AbsRel)
        {
            myTempModel.AbsRel.Value = dt.Rows[0].Field<byte>(FeatureSet.CodedLightInjector.AbsRel);
            return;
        }
    }

    /// <summary>
    /// Used by SetFeatureData before any indexer access to confirm that the ten value items exist.
    /// Enabled is checked separately there, and Crc is never required.
    /// </summary>
    static bool IsDataInCorrectFormat(FeatureData data)
    {
        string[] neededFeatures = new string[] { FeatureSet.CodedLightInjector.AbsRel, FeatureSet.CodedLightInjector.CodedLightData, FeatureSet.CodedLightInjector.CrcPreloadValue, FeatureSet.CodedLightInjector.DataLength,
                                                 FeatureSet.CodedLightInjector.Imi, FeatureSet.CodedLightInjector.Ipi, FeatureSet.CodedLightInjector.ModulationDepth,
                                                 FeatureSet.CodedLightInjector.SymbolRate, FeatureSet.CodedLightInjector.UseCrc, FeatureSet.CodedLightInjector.UseRandomData };

        // The method group ContainsKey is applied to each name; one missing key, or an empty
        // ItemData, makes the result false.
        return neededFeatures.All(data.ItemData.ContainsKey);
    }
}
