/*
 * Moves driver addressing settings between the view model, stored feature files and the device.
 * GetFeatureData writes one single-row table per item: the DMX address, an optional personality,
 * and grouping with size and address columns. SetFeatureData reverses this, first running
 * DriverAddressingConverter to bring the file to the model's version, then filling a validated
 * clone of the model. ReadConfiguration and WriteConfiguration send one script request per item
 * through the base class. HandleFeatureDataReceived copies the returned values into TempModel by
 * column name. Personality takes part in saving and device traffic only when the model has one.
 */
using FeatureDriverAddressing;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Data;
using Utility;

class DriverAddressingDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Casts the base models to the concrete addressing data type; a model of any other type would
    /// throw InvalidCastException on first access.
    /// </summary>
    private DriverAddressingViewModelData Model { get { return (DriverAddressingViewModelData)base.Model; } }
    private DriverAddressingViewModelData TempModel { get { return (DriverAddressingViewModelData)base.TempModel; } }

    public DriverAddressingDataHandler(DriverAddressingViewModel model) : base(model, FeatureSet.DriverAddressing) { }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Always carries the model's id, extension and version; when the model is invalid or
        // saving is not allowed, it is returned with no items.
        FeatureData savingData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);

        if (Model.IsValid)
        {
            if (allowSaving)
            {
                // Validated output of the address
                DataTable addressTable = new DataTable(FeatureSet.DriverAddressing.DmxAddress);
                // Stored as int and later read back with an int cast in SetFeatureData, so the
                // column type and the cast must stay in step.
                addressTable.Columns.Add(FeatureSet.DriverAddressing.DmxAddress, typeof(int));
                addressTable.Rows.Add(Model.DmxAddress.Value);
                FeatureItemData dmxAddress = new FeatureItemData()
                {
                    ItemName = FeatureSet.DriverAddressing.DmxAddress,
                    FeatureData = addressTable
                };
                savingData.ItemData.Add(dmxAddress.ItemName, dmxAddress);

                // Validated output of the personality
                if (Model.HasPersonality)
                {
                    DataTable personalityTable = new DataTable(FeatureSet.DriverAddressing.Personality);
                    // Byte column, matching the byte cast used by the converter and
                    // SetFeatureData.
                    personalityTable.Columns.Add(FeatureSet.DriverAddressing.Personality, typeof(byte));
                    personalityTable.Rows.Add(Model.Personality.Value);
                    FeatureItemData personality = new FeatureItemData()
                    {
                        ItemName = FeatureSet.DriverAddressing.Personality,
                        FeatureData = personalityTable
                    };
                    savingData.ItemData.Add(personality.ItemName, personality);
                }

                // Validated output of the grouping setups
                DataTable groupTable = new DataTable(FeatureSet.DriverAddressing.Grouping);
                groupTable.Columns.Add(FeatureSet.DriverAddressing.GroupSize, typeof(int));
                groupTable.Columns.Add(FeatureSet.DriverAddressing.GroupAddress, typeof(int));
                // Both grouping values sit in one row, which SetFeatureData reads back from
                // Rows[0] by column name.
                groupTable.Rows.Add(Model.GroupSize.Value, Model.GroupAddress.Value);

                FeatureItemData groupItem = new FeatureItemData()
                {
                    ItemName = FeatureSet.DriverAddressing.Grouping,
                    FeatureData = groupTable
                };
                savingData.ItemData.Add(groupItem.ItemName, groupItem);
            }
        }
        else
        {
            string errorMessage = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId);
            // The error is reported, but an empty FeatureData is still returned rather than null.
            base.InvokeErrorMessage(errorMessage, null);
        }
        return savingData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // The target is the version of the loaded model, so a version 1 file loaded into a version
        // 2 model is upgraded before its items are read.
        int targetFeatureVersion = base.Model.FeatureVersion;
        IFeatureConversion converter = new DriverAddressingConverter();

        // Check if we can convert the feature file.
        if (converter.ConversionPossible(data, targetFeatureVersion))
        {
            // Convert the current Feature file data structure if necessary.
            System.Collections.Generic.List<string> warnings = new System.Collections.Generic.List<string>();
            try
            {
                // Conversion changes data in place; any exception is reported as invalid loaded
                // data and ends the load with null.
                converter.ConvertData(data, targetFeatureVersion, warnings);
            }
            catch (Exception)
            {
                string errorMessage = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId);
                base.InvokeErrorMessage(errorMessage, null);
                return null;
            }
        }
        else
        {
            // Reached, for example, when a version 2 file with personality 3 is loaded into a
            // version 1 model.
            string errorMessage = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion);
            base.InvokeErrorMessage(errorMessage, null);
            return null;
        }

        // Check whether all addressing feature items are available.
        if (!data.ItemData.ContainsKey(FeatureSet.DriverAddressing.DmxAddress)|| !data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Grouping))
        {
            string errorMessage = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId);
            base.InvokeErrorMessage(errorMessage, null);
            return null;
        }
        
        // Create feature temporary model and set the parameter values.
        DriverAddressingViewModelData tempModel = (DriverAddressingViewModelData)base.Model.Clone();
        // When configuration loading is not allowed, the clone keeps the current model's values
        // and is still validated and returned.
        if (allowLoadingConfiguration)
        {
            FeatureItemData dmxAddress = data.ItemData[FeatureSet.DriverAddressing.DmxAddress];
            tempModel.DmxAddress.Value = (int)dmxAddress.FeatureData.Rows[0][FeatureSet.DriverAddressing.DmxAddress];

            FeatureItemData grouping = data.ItemData[FeatureSet.DriverAddressing.Grouping];
            tempModel.GroupSize.Value = (int)grouping.FeatureData.Rows[0][FeatureSet.DriverAddressing.GroupSize];
            tempModel.GroupAddress.Value = (int)grouping.FeatureData.Rows[0][FeatureSet.DriverAddressing.GroupAddress];

            // Personality is copied whenever the file has it, whether or not the model reports
            // HasPersonality.
            if (data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Personality))
            {
                FeatureItemData personality = data.ItemData[FeatureSet.DriverAddressing.Personality];
                tempModel.Personality.Value = (byte)personality.FeatureData.Rows[0][FeatureSet.DriverAddressing.Personality];
            }
        }
        // Validation runs on both paths, so the caller can check the returned model's validity
        // before using it.
        tempModel.Validate();
        return tempModel;
    }

    public override void ReadConfiguration()
    {
        var addressingScript = (DriverAddressingScript)base.Script;

        // Read the DMX address.
        base.ExecuteReadWriteFunction(() => { addressingScript.RequestDmxAddressRead(ReadNode); }, FeatureSet.DriverAddressing.DmxAddress);

        // Read the DMX personality (optional).
        if (Model.HasPersonality) 
        {
            // Skipped when the model has no personality, so no personality read is requested.
            base.ExecuteReadWriteFunction(() => { addressingScript.RequestPersonalityRead(ReadNode); }, FeatureSet.DriverAddressing.Personality);
        }

        // Read grouping settings
        base.ExecuteReadWriteFunction(() => { addressingScript.RequestGroupingRead(ReadNode); }, FeatureSet.DriverAddressing.Grouping);
    }

    public override void WriteConfiguration()
    {
        var addressingScript = (DriverAddressingScript)base.Script;

        // Write the DMX address.
        base.ExecuteReadWriteFunction(() => { addressingScript.RequestDmxAddressWrite(Model.DmxAddress.Value, WriteNode); }, FeatureSet.DriverAddressing.DmxAddress);

        // Write the DMX personality (optional).
        if (Model.HasPersonality)
        {
            base.ExecuteReadWriteFunction(() => { addressingScript.RequestPersonalityWrite(Model.Personality.Value, WriteNode); }, FeatureSet.DriverAddressing.Personality);
        }

        // Write the group address
        base.ExecuteReadWriteFunction(() => { addressingScript.RequestGroupingWrite(Model.GroupSize.Value, Model.GroupAddress.Value, WriteNode); }, FeatureSet.DriverAddressing.Grouping);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // One table arrives per item name, so each column is checked separately; the grouping
        // table fills two fields and the other tables one.
        var rawTable = base.Script.GetData(featureName);

        if (rawTable.Columns.Contains(FeatureSet.DriverAddressing.DmxAddress))
        {
            // Received values go into TempModel and only the first row is read; the int and byte
            // casts need the script to deliver those exact types.
            TempModel.DmxAddress.Value = (int)rawTable.Rows[0][FeatureSet.DriverAddressing.DmxAddress];
        }

        if (rawTable.Columns.Contains(FeatureSet.DriverAddressing.Personality))
        {
            TempModel.Personality.Value = (byte)rawTable.Rows[0][FeatureSet.DriverAddressing.Personality];
        }

        if (rawTable.Columns.Contains(FeatureSet.DriverAddressing.GroupSize))
        {
            TempModel.GroupSize.Value = (int)rawTable.Rows[0][FeatureSet.DriverAddressing.GroupSize];
        }

        if (rawTable.Columns.Contains(FeatureSet.DriverAddressing.GroupAddress))
        {
            TempModel.GroupAddress.Value = (int)rawTable.Rows[0][FeatureSet.DriverAddressing.GroupAddress];
        }
    }
}
