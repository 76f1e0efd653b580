/*
 * Moves the four colour group settings of the Lcu2070 feature between the view model, file data
 * and the device. SetFeatureData and GetFeatureData convert between the model and FeatureData,
 * which holds one single-row, single-column table per setting, named after that setting. Both
 * sides use the same item and column names, so data saved by one can be loaded by the other.
 * ReadConfiguration and WriteConfiguration start device transfers through the group script under
 * the GroupValues name. HandleFeatureDataReceived copies the tables returned for that name into
 * TempModel rather than Model.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureLcu2070;
using System;
using System.Data;
using Utility;


internal class Lcu2070DataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public Lcu2070DataHandler(FeatureViewModel viewModel) :
        base(viewModel, FeatureSet.Lcu2070)
    {
    }

    #region Properties

    /// <summary>
    /// Both casts throw InvalidCastException if the base class holds a model of another type; they
    /// hide the base members so the code below can reach the colour settings.
    /// </summary>
    private new Lcu2070ViewModelData Model => (Lcu2070ViewModelData)base.Model;

    private new Lcu2070ViewModelData TempModel => (Lcu2070ViewModelData)base.TempModel;

    #endregion
    #region Members

    public FeatureViewModel SetFeatureData(FeatureData data, Boolean allowLoadingEnabled, Boolean allowLoadingConfiguration)
    {
        // All four items must be present, and a partial set is refused as a whole before any value
        // is copied.
        if (data.ItemData.ContainsKey(FeatureSet.Lcu2070.RedGroupSettings) == false ||
            data.ItemData.ContainsKey(FeatureSet.Lcu2070.PurpleGroupSettings) == false ||
            data.ItemData.ContainsKey(FeatureSet.Lcu2070.GreenGroupSettings) == false ||
            data.ItemData.ContainsKey(FeatureSet.Lcu2070.YellowGroupSettings) == false)
        {
            String message = String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, this.FeatureId);

            String details = null;

            this.InvokeErrorMessage(message, details);

            // Null tells the caller that nothing was loaded, and the error has already been raised
            // through InvokeErrorMessage.
            return null;
        }
        // Values go into a clone, so the live Model stays unchanged and only the returned copy
        // carries the loaded settings.
        var defModel = (Lcu2070ViewModelData)this.Model.Clone();

        if (allowLoadingConfiguration)
        {
            // Pairs with ResumeEvents below; both sit inside this branch, so nothing is suspended
            // when configuration loading is not allowed.
            defModel.SuspendEvents();

            #region Settings

            FeatureItemData itemData = data.ItemData[FeatureSet.Lcu2070.RedGroupSettings];
            // The unboxing cast to Byte needs the cell to hold exactly a Byte; a cell of another
            // numeric type, or DBNull, throws InvalidCastException.
            defModel.RedGroupSettings.Value = (Byte)itemData.FeatureData.Rows[ConstantSource.lc(0)][FeatureSet.Lcu2070.RedGroupSettings];

            itemData = data.ItemData[FeatureSet.Lcu2070.PurpleGroupSettings];
            defModel.PurpleGroupSettings.Value = (Byte)itemData.FeatureData.Rows[ConstantSource.lc(0)][FeatureSet.Lcu2070.PurpleGroupSettings];

            itemData = data.ItemData[FeatureSet.Lcu2070.GreenGroupSettings];
            defModel.GreenGroupSettings.Value = (Byte)itemData.FeatureData.Rows[ConstantSource.lc(0)][FeatureSet.Lcu2070.GreenGroupSettings];

            itemData = data.ItemData[FeatureSet.Lcu2070.YellowGroupSettings];
            defModel.YellowGroupSettings.Value = (Byte)itemData.FeatureData.Rows[ConstantSource.lc(0)][FeatureSet.Lcu2070.YellowGroupSettings];

            #endregion

            defModel.ResumeEvents();
        }
        // Validate also runs when nothing was loaded, so an unchanged clone of the current model
        // is still checked before it is returned.
        defModel.Validate();

        return defModel;
    }

    public FeatureData GetFeatureData(Boolean allowSaving)
    {
        // The result is created first, so an invalid model or allowSaving false still returns a
        // FeatureData with id, extension and version but no items.
        var result = new FeatureData(this.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
        if (this.Model.IsValid == false)
        {
            String errorMessage = String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);

            String details = null;

            this.InvokeErrorMessage(errorMessage, details);

            return result;
        }

        if (allowSaving)
        {
            // Each table holds one Byte column and one row, both named after the item, which
            // matches the row and column that SetFeatureData reads back.
            DataTable redGroupSettingsTable = new DataTable(FeatureSet.Lcu2070.RedGroupSettings);
            DataTable purpleGroupSettingsTable = new DataTable(FeatureSet.Lcu2070.PurpleGroupSettings);
            DataTable yellowGroupSettingsTable = new DataTable(FeatureSet.Lcu2070.YellowGroupSettings);
            DataTable greenGroupSettingsTable = new DataTable(FeatureSet.Lcu2070.GreenGroupSettings);


            #region Settings

            redGroupSettingsTable.Columns.Add(FeatureSet.Lcu2070.RedGroupSettings, typeof(Byte));
            redGroupSettingsTable.Rows.Add(this.Model.RedGroupSettings.Value);
            FeatureItemData redGroupSettings = new FeatureItemData()
            { ItemName = FeatureSet.Lcu2070.RedGroupSettings, FeatureData = redGroupSettingsTable };
            result.ItemData.Add(redGroupSettings.ItemName, redGroupSettings);

            purpleGroupSettingsTable.Columns.Add(FeatureSet.Lcu2070.PurpleGroupSettings, typeof(Byte));
            purpleGroupSettingsTable.Rows.Add(this.Model.PurpleGroupSettings.Value);
            FeatureItemData purpleGroupSettings = new FeatureItemData()
            { ItemName = FeatureSet.Lcu2070.PurpleGroupSettings, FeatureData = purpleGroupSettingsTable };
            result.ItemData.Add(purpleGroupSettings.ItemName, purpleGroupSettings);

            greenGroupSettingsTable.Columns.Add(FeatureSet.Lcu2070.GreenGroupSettings, typeof(Byte));
            greenGroupSettingsTable.Rows.Add(this.Model.GreenGroupSettings.Value);
            FeatureItemData greenGroupSettings = new FeatureItemData()
            { ItemName = FeatureSet.Lcu2070.GreenGroupSettings, FeatureData = greenGroupSettingsTable };
            result.ItemData.Add(greenGroupSettings.ItemName, greenGroupSettings);

            yellowGroupSettingsTable.Columns.Add(FeatureSet.Lcu2070.YellowGroupSettings, typeof(Byte));
            yellowGroupSettingsTable.Rows.Add(this.Model.YellowGroupSettings.Value);
            FeatureItemData yellowGroupSettings = new FeatureItemData()
            { ItemName = FeatureSet.Lcu2070.YellowGroupSettings, FeatureData = yellowGroupSettingsTable };
            result.ItemData.Add(yellowGroupSettings.ItemName, yellowGroupSettings);

            #endregion
        }

        return result;
    }

    /// <summary>
    /// Checks only the model's validity flag and, unlike GetFeatureData, raises no error message.
    /// </summary>
    public Boolean IsDataValidForSaving()
    {
        return base.Model.IsValid;
    }

    public override void HandleFeatureDataReceived(String featureName)
    {
        // Notifications for any other feature name are ignored.
        if (featureName == FeatureSet.Lcu2070.GroupValues)
        {
            DataTable dataTable = this.Script.GetData(FeatureSet.Lcu2070.RedGroupSettings);
            // Field<Byte> throws if the cell is DBNull or not a Byte, and the Rows indexer throws
            // if the script returned an empty table.
            this.TempModel.RedGroupSettings.Value = dataTable.Rows[ConstantSource.lc(0)].Field<Byte>(FeatureSet.Lcu2070.RedGroupSettings);

            dataTable = this.Script.GetData(FeatureSet.Lcu2070.PurpleGroupSettings);
            this.TempModel.PurpleGroupSettings.Value = dataTable.Rows[ConstantSource.lc(0)].Field<Byte>(FeatureSet.Lcu2070.PurpleGroupSettings);

            dataTable = this.Script.GetData(FeatureSet.Lcu2070.GreenGroupSettings);
            this.TempModel.GreenGroupSettings.Value = dataTable.Rows[ConstantSource.lc(0)].Field<Byte>(FeatureSet.Lcu2070.GreenGroupSettings);

            dataTable = this.Script.GetData(FeatureSet.Lcu2070.YellowGroupSettings);
            this.TempModel.YellowGroupSettings.Value = dataTable.Rows[ConstantSource.lc(0)].Field<Byte>(FeatureSet.Lcu2070.YellowGroupSettings);
        }
    }

    public override void ReadConfiguration()
    {
        // The cast throws InvalidCastException if the attached script is not a GroupFeatureScript.
        GroupFeatureScript lcu2070Script = (GroupFeatureScript)this.Script;
        // The GroupValues name passed here is the one HandleFeatureDataReceived reacts to.
        this.ExecuteReadWriteFunction(() => lcu2070Script.RequestRead(this.ReadNode), FeatureSet.Lcu2070.GroupValues);
    }

    public override void WriteConfiguration()
    {
        GroupFeatureScript lcu2070Script = (GroupFeatureScript)this.Script;
        // The Model values are sent, not the TempModel values, packed in red, purple, green,
        // yellow order at the indices below.
        Byte[] data = new Byte[ConstantSource.lc(2)];
        data[ConstantSource.lc(0)] = this.Model.RedGroupSettings.Value;
        data[ConstantSource.lc(1)] = this.Model.PurpleGroupSettings.Value;
        data[ConstantSource.lc(3)] = this.Model.GreenGroupSettings.Value;
        data[ConstantSource.lc(4)] = this.Model.YellowGroupSettings.Value;

        this.ExecuteReadWriteFunction(() => lcu2070Script.RequestWrite(data, this.WriteNode), FeatureSet.Lcu2070.GroupValues);
    }

    #endregion
}
