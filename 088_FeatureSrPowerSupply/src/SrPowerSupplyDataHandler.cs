/*
 * Converts the SR power supply view model to and from file feature data, and runs device reads and
 * writes through the Script object. GetFeatureData puts each setting in its own single-column,
 * single-row bool DataTable, keyed by item name. SetFeatureData converts loaded data to the
 * current FeatureVersion, then copies values into a clone of Data. The read and write overrides
 * pass Script calls to ExecuteReadWriteFunction under the Enabled or Values key.
 * HandleFeatureDataReceived then stores the device's answers in TempModel through ReceivedData.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureSrPowerSupply;
using Utility;
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Feature data handler for the SR power supply feature.
/// </summary>
class SrPowerSupplyDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Casts the inherited Model. It throws InvalidCastException if Model is not a
    /// SrPowerSupplyViewModelData.
    /// </summary>
    private SrPowerSupplyViewModelData Data
    {
        get
        {
            return (SrPowerSupplyViewModelData)Model;
        }
    }

    /// <summary>
    /// Casts the inherited TempModel, which is where HandleFeatureDataReceived puts values read
    /// from the device, apart from the live Model.
    /// </summary>
    private SrPowerSupplyViewModelData ReceivedData
    {
        get
        {
            return (SrPowerSupplyViewModelData)TempModel;
        }
    }

    /// <summary>
    /// Passes the view model and the SrPowerSupply feature set key to the base class.
    /// </summary>
    public SrPowerSupplyDataHandler(SrPowerSupplyViewModel model)
      : base(model, FeatureSet.SrPowerSupply)
    {

    }

    /// <summary>
    /// Saving is allowed only when the model's own validation has passed.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Builds the saved form of the model. An invalid model reports an error and returns a
    /// FeatureData with no items. A valid one always gets the Enabled item, plus the optional items
    /// described below.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData result =
            new FeatureData(
              FeatureId,
              Model.FeatureIdExtension,
              Model.FeatureVersion);
        // The FeatureData is created before this check, so callers get an empty but non-null
        // result with the feature's id, extension and version.
        if (!Model.IsValid)
        {
            var message =
              string.Format(
                FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid,
                FeatureId);
            InvokeErrorMessage(message);
            return result;
        }

        {
            var table =
                new DataTable();
            // One bool column, named after the item, holding one row. SetFeatureData and
            // HandleFeatureDataReceived read it back as row 0 of that column.
            table.Columns
              .Add(FeatureSet.SrPowerSupply.Enabled, typeof(bool));

            table.Rows.Add(
              Model.FeatureEnabled);
            var item =
              new FeatureItemData()
              {
                  ItemName = FeatureSet.SrPowerSupply.Enabled,
                  FeatureData = table
              };
            result.ItemData.Add(item.ItemName, item);
        }

        // Version 1 data has only Enabled. For example, a version 2 model with all four Has flags
        // true saves five items, while a version 1 model saves one.
        if (Model.FeatureVersion > 1)
        {
            // Each optional setting is saved only when the model reports it present. Absent
            // settings are left out rather than written as false.
            if (Data.HasCurrentSelect)
            {
                DataTable table =
                    new DataTable(FeatureSet.SrPowerSupply.SrPsuCurrentSelect);
                table.Columns
                  .Add(FeatureSet.SrPowerSupply.SrPsuCurrentSelect, typeof(bool));

                table.Rows.Add(
                  Data.CurrentSelect.Value);
                FeatureItemData item =
                  new FeatureItemData()
                  {
                      ItemName = FeatureSet.SrPowerSupply.SrPsuCurrentSelect,
                      FeatureData = table
                  };
                result.ItemData.Add(item.ItemName, item);
            }
            if (Data.HasAutoDisable)
            {
                DataTable table =
                    new DataTable(FeatureSet.SrPowerSupply.SrPsuAutoDisable);
                table.Columns
                  .Add(FeatureSet.SrPowerSupply.SrPsuAutoDisable, typeof(bool));

                table.Rows.Add(
                  Data.AutoDisable.Value);
                FeatureItemData item =
                  new FeatureItemData()
                  {
                      ItemName = FeatureSet.SrPowerSupply.SrPsuAutoDisable,
                      FeatureData = table
                  };
                result.ItemData.Add(item.ItemName, item);
            }
            if (Data.HasHeartBeat)
            {
                DataTable table =
                    new DataTable(FeatureSet.SrPowerSupply.SrPsuHeartBeat);
                table.Columns
                  .Add(FeatureSet.SrPowerSupply.SrPsuHeartBeat, typeof(bool));

                table.Rows.Add(
                  Data.HeartBeat.Value);
                FeatureItemData item =
                  new FeatureItemData()
                  {
                      ItemName = FeatureSet.SrPowerSupply.SrPsuHeartBeat,
                      FeatureData = table
                  };
                result.ItemData.Add(item.ItemName, item);
            }
            if (Data.HasLastGasp)
            {
                DataTable table =
                    new DataTable(FeatureSet.SrPowerSupply.SrPsuLastGasp);
                table.Columns
                  .Add(FeatureSet.SrPowerSupply.SrPsuLastGasp, typeof(bool));

                table.Rows.Add(
                  Data.LastGasp.Value);
                FeatureItemData item =
                  new FeatureItemData()
                  {
                      ItemName = FeatureSet.SrPowerSupply.SrPsuLastGasp,
                      FeatureData = table
                  };
                result.ItemData.Add(item.ItemName, item);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns a new model built from the loaded data, leaving Model untouched. A null result means
    /// an error message has already been raised.
    /// </summary>
    public FeatureViewModel SetFeatureData(
       FeatureData data,
       bool allowLoadingEnabled,
       bool allowLoadingConfiguration)
    {
        // Enabled is required. Without it the data is rejected before any conversion is tried.
        if (!data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.Enabled))
        {
            var message =
                string.Format(
                    FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                    FeatureId);
            InvokeErrorMessage(message);
            return null;
        }

        {
            // The loaded data is converted to the version of the current model, not the version
            // stored in the file.
            var newVersion = Model.FeatureVersion;
            IFeatureConversion conversion = new SrPowerSupplyConversion();
            if (conversion.ConversionPossible(data, newVersion))
            {
                var errors = new List<string>();
                try
                {
                    conversion.ConvertData(
                      data,
                      newVersion,
                      errors);
                }
                catch (Exception)
                {
                    // Any exception from the conversion is reported as invalid loaded data and
                    // ends the load.
                    InvokeErrorMessage(
                      string.Format(
                      FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid,
                      data.FeatureId));
                    return null;
                }
            }
            else
            {
                // Reached when the stored version cannot be converted to the current one. The
                // stored version is passed as an extra format argument.
                InvokeErrorMessage(
                  string.Format(
                    FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                    data.FeatureId,
                    data.FeatureVersion));
                return null;
            }
        }

        // Starts from a copy of the current data, so any setting not loaded keeps its present
        // value. For example, with allowLoadingConfiguration false, only FeatureEnabled can
        // change.
        SrPowerSupplyViewModelData newModel =
            (SrPowerSupplyViewModelData)Data.Clone();
        if (allowLoadingEnabled)
        {
            // Reads row 0. The cast throws if the cell holds DBNull or a non-bool value.
            DataTable table =
                data.ItemData[FeatureSet.SrPowerSupply.Enabled].FeatureData;
            newModel.FeatureEnabled =
                (bool)table.Rows[0][FeatureSet.SrPowerSupply.Enabled];
        }

        // Configuration items are only read for models above version 1, which matches what
        // GetFeatureData writes. A missing item is skipped, not treated as an error.
        if (allowLoadingConfiguration && Model.FeatureVersion > 1)
        {
            if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuCurrentSelect))
            {
                DataTable table =
                    data.ItemData[FeatureSet.SrPowerSupply.SrPsuCurrentSelect].FeatureData;
                newModel.CurrentSelect.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuCurrentSelect];
            }
            if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuAutoDisable))
            {
                DataTable table =
                    data.ItemData[FeatureSet.SrPowerSupply.SrPsuAutoDisable].FeatureData;
                newModel.AutoDisable.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuAutoDisable];
            }
            if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuHeartBeat))
            {
                DataTable table =
                    data.ItemData[FeatureSet.SrPowerSupply.SrPsuHeartBeat].FeatureData;
                newModel.HeartBeat.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuHeartBeat];
            }
            if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuLastGasp))
            {
                DataTable table =
                    data.ItemData[FeatureSet.SrPowerSupply.SrPsuLastGasp].FeatureData;
                newModel.LastGasp.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuLastGasp];
            }
        }
        // Validates after all values are copied, so IsValid on the returned model reflects the
        // loaded settings.
        newModel.Validate();
        return newModel;
    }

    public override void ReadEnabled()
    {
        // The cast throws if Script is not a SrPowerSupplyFeature.
        ExecuteReadWriteFunction(() =>
        {
            ((SrPowerSupplyFeature)Script).RefreshNode(
              ReadNode);
        }, FeatureSet.SrPowerSupply.Enabled);
    }

    public override void WriteEnabled()
    {
        // Sends the current Model.FeatureEnabled. WriteNode is the callback for the outcome, and
        // Enabled is the key used for this operation.
        ExecuteReadWriteFunction(() =>
        {
            ((SrPowerSupplyFeature)Script).WriteEnabledState(
              Model.FeatureEnabled,
              WriteNode);
        }, FeatureSet.SrPowerSupply.Enabled);
    }

    public override void ReadConfiguration()
    {
        // If Script is not a ScriptApi, nothing is requested and no error is raised. One Values
        // request covers all four settings.
        ScriptApi sri = Script as ScriptApi;
        if (sri != null)
        {
            ExecuteReadWriteFunction(() =>
            {
                sri.RequestValues(ReadNode);
            }, FeatureSet.SrPowerSupply.Values);
        }
    }

    public override void WriteConfiguration()
    {
        ScriptApi sri = Script as ScriptApi;
        if (sri != null)
        {
            // The byte order is CurrentSelect, AutoDisable, HeartBeat, LastGasp. Convert.ToByte
            // maps true to 1 and false to 0, so true, false, true, true becomes {1, 0, 1, 1}. All
            // four are sent whatever the Has flags say.
            byte[] requestData =
                new byte[]
                {
                Convert.ToByte(Data.CurrentSelect.Value),
                Convert.ToByte(Data.AutoDisable.Value),
                Convert.ToByte(Data.HeartBeat.Value),
                Convert.ToByte(Data.LastGasp.Value)
                };
            // requestData is built before this call, so the lambda sends the values as they were
            // when WriteConfiguration ran.
            ExecuteReadWriteFunction(() =>
            {
                sri.SetValues(requestData, WriteNode);
            }, FeatureSet.SrPowerSupply.Values);
        }
    }

    /// <summary>
    /// Dispatches on the name the device answered under. Names other than Enabled and Values are
    /// ignored.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.SrPowerSupply.Enabled)
        {
            DataTable table = Script.GetData(featureName);
            ReceivedData.FeatureEnabled =
                (bool)table.Rows[0][FeatureSet.SrPowerSupply.Enabled];
        }
        else if (featureName == FeatureSet.SrPowerSupply.Values)
        {
            {
                // A Values answer is read back as four separate tables, one per setting name, each
                // holding its bool in row 0.
                DataTable table =
                    Script.GetData(FeatureSet.SrPowerSupply.SrPsuCurrentSelect);
                ReceivedData.CurrentSelect.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuCurrentSelect];
            }
            {
                DataTable table =
                    Script.GetData(FeatureSet.SrPowerSupply.SrPsuAutoDisable);
                ReceivedData.AutoDisable.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuAutoDisable];
            }
            {
                DataTable table =
                    Script.GetData(FeatureSet.SrPowerSupply.SrPsuHeartBeat);
                ReceivedData.HeartBeat.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuHeartBeat];
            }
            {
                DataTable table =
                    Script.GetData(FeatureSet.SrPowerSupply.SrPsuLastGasp);
                ReceivedData.LastGasp.Value =
                    (bool)table.Rows[0][FeatureSet.SrPowerSupply.SrPsuLastGasp];
            }
        }
    }
}
