/*
 * Moves the burn-in settings (level, time, enabled flag and the two use-default flags) between the
 * feature's view model, a file-format FeatureData of one-row DataTables, and the device script.
 * SetFeatureData and GetFeatureData use the same item keys and column names, so data written by
 * one can be read back by the other. Device reads start at ReadConfiguration, which fetches only
 * the enabled flag; when that value arrives through HandleFeatureDataReceived and is true, the
 * four configuration items are requested, and each answer is stored in TempData rather than Data.
 * Writes come from Data and send either an explicit value or its use-default flag.
 */
using FeatureBurnIn;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Class definition for the Data Handler of BurnIn Feature.
/// </summary>
internal class BurnInDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="BurnInDataHandler"/> class.
    /// </summary>
    /// <param name="viewModel">ViewModel of the BurnIn feature</param>
    public BurnInDataHandler(BurnInViewModel viewModel)
        : base(viewModel, FeatureSet.BurnIn)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Casts the base Model to the burn-in type; GetFeatureData and the write methods read the
    /// values to export or send from here.
    /// </summary>
    private BurnInViewModelData Data
    {
        get { return (BurnInViewModelData)this.Model; }
    }

    /// <summary>
    /// Casts the base TempModel; HandleFeatureDataReceived stores values read from the device here,
    /// not in Data.
    /// </summary>
    private BurnInViewModelData TempData
    {
        get { return (BurnInViewModelData)this.TempModel; }
    }

    #endregion

    #region IFileDataHandler Implementation

    /// <summary>
    /// Sets the Feature Data.
    /// </summary>
    /// <param name="data">feature data</param>
    /// <param name="allowLoadingEnabled">if set to <c>true</c> loading enabling is allowed</param>
    /// <param name="allowLoadingConfiguration">if set to <c>true</c> loading configuration is allowed</param>
    /// <returns>model of the feature instance</returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Stays null when item keys are missing, so callers get null on that path instead of a
        // model.
        FeatureViewModel model = null;

        // Only the presence of the five keys is checked; an item with no rows or a value of the
        // wrong type still throws below, at the Rows[0] index or the cast.
        if (AreFeatureDataItemsValid(data) == false)
        {
            this.InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, this.FeatureId), null);
            return model;
        }

        // A clone is filled in and returned, so the current Model is not changed by loading.
        var configData = (BurnInViewModelData)this.Model.Clone();

        // Each value is read from the first row, in the column named after its own item key, which
        // matches the layout GetFeatureData writes.
        configData.BurnInLevel.Value = (int)data.ItemData[FeatureSet.BurnIn.BurnInLevel].FeatureData.Rows[0][FeatureSet.BurnIn.BurnInLevel];
        configData.BurnInTime.Value = (int)data.ItemData[FeatureSet.BurnIn.BurnInTime].FeatureData.Rows[0][FeatureSet.BurnIn.BurnInTime];
        configData.FeatureEnabled = (bool)data.ItemData[FeatureSet.BurnIn.BurnInEnabled].FeatureData.Rows[0][FeatureSet.BurnIn.BurnInEnabled];
        configData.DefaultLevel.Value = (bool)data.ItemData[FeatureSet.BurnIn.DefaultBurnInLevel].FeatureData.Rows[0][FeatureSet.BurnIn.DefaultBurnInLevel];
        configData.DefaultTime.Value = (bool)data.ItemData[FeatureSet.BurnIn.DefaultBurnInTime].FeatureData.Rows[0][FeatureSet.BurnIn.DefaultBurnInTime];

        // Validation runs on the clone after all five values are set, so its state covers the
        // loaded values.
        configData.Validate();
        return configData;
    }

    /// <summary>
    /// Gets the Feature Data.
    /// </summary>
    /// <param name="allowSaving">if set to <c>true</c> saving is allowed</param>
    /// <returns>
    /// feature data instance
    /// </returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // On the invalid path this object is returned with no items at all, not null.
        var data = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);

        // Invalid data leads to an error message and an item-less result; the tables below are
        // built only for valid data.
        if (this.Data.IsValid == false)
        {
            this.InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId), null);
            return data;
        }

        // Each setting becomes a one-column, one-row table whose table name and column name are
        // both the item key.
        var time = new DataTable(FeatureSet.BurnIn.BurnInTime);
        time.Columns.Add(FeatureSet.BurnIn.BurnInTime, typeof(int));
        time.Rows.Add(this.Data.BurnInTime.Value);

        var level = new DataTable(FeatureSet.BurnIn.BurnInLevel);
        level.Columns.Add(FeatureSet.BurnIn.BurnInLevel, typeof(int));
        level.Rows.Add(this.Data.BurnInLevel.Value);

        var enabled = new DataTable(FeatureSet.BurnIn.BurnInEnabled);
        enabled.Columns.Add(FeatureSet.BurnIn.BurnInEnabled, typeof(bool));
        enabled.Rows.Add(this.Data.FeatureEnabled);

        var defaultTime = new DataTable(FeatureSet.BurnIn.DefaultBurnInTime);
        defaultTime.Columns.Add(FeatureSet.BurnIn.DefaultBurnInTime, typeof(bool));
        defaultTime.Rows.Add(this.Data.DefaultTime.Value);

        var defaultLevel = new DataTable(FeatureSet.BurnIn.DefaultBurnInLevel);
        defaultLevel.Columns.Add(FeatureSet.BurnIn.DefaultBurnInLevel, typeof(bool));
        defaultLevel.Rows.Add(this.Data.DefaultLevel.Value);

        // Each item is stored under its own key; Dictionary.Add throws if a key is added twice, so
        // each of the five is added once.
        var itemData = new FeatureItemData { ItemName = FeatureSet.BurnIn.BurnInLevel, FeatureData = level };
        data.ItemData.Add(itemData.ItemName, itemData);

        itemData = new FeatureItemData { ItemName = FeatureSet.BurnIn.BurnInTime, FeatureData = time };
        data.ItemData.Add(itemData.ItemName, itemData);

        itemData = new FeatureItemData { ItemName = FeatureSet.BurnIn.BurnInEnabled, FeatureData = enabled };
        data.ItemData.Add(itemData.ItemName, itemData);

        itemData = new FeatureItemData { ItemName = FeatureSet.BurnIn.DefaultBurnInLevel, FeatureData = defaultLevel };
        data.ItemData.Add(itemData.ItemName, itemData);

        itemData = new FeatureItemData { ItemName = FeatureSet.BurnIn.DefaultBurnInTime, FeatureData = defaultTime };
        data.ItemData.Add(itemData.ItemName, itemData);

        return data;
    }

    /// <summary>
    /// Determines whether the Data is valid for saving.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if the Data is valid for saving; otherwise, <c>false</c>.
    /// </returns>
    public bool IsDataValidForSaving()
    {
        // Same check that GetFeatureData makes through Data, since Data is this Model after a
        // cast.
        return this.Model.IsValid;
    }

    #endregion

    #region Override Functions

    /// <summary>
    /// Reads configuration from device.
    /// </summary>
    public override void ReadConfiguration()
    {
        // Only the enabled flag is requested here; the other four items are requested from
        // HandleFeatureDataReceived when this flag comes back true.
        this.ExecuteReadWriteFunction(() => ((BurnInFeatureScript)this.Script).RefreshBurnInEnabled(this.ReadNode), FeatureSet.BurnIn.BurnInEnabled);
    }

    /// <summary>
    /// Writes enabled value of feature to device.
    /// </summary>
    public override void WriteEnabled()
    {
        this.ExecuteReadWriteFunction(() => ((BurnInFeatureScript)this.Script).SetBurnInEnabledAndRefresh(this.Data.FeatureEnabled, this.WriteNode), FeatureSet.BurnIn.BurnInEnabled);
    }

    /// <summary>
    /// Writes the feature's configuration to device.
    /// </summary>
    public override void WriteConfiguration()
    {
        // When the use-default flag is set, only that flag (true) is sent and the explicit level
        // is not written; for example, DefaultLevel true with BurnInLevel 5 sends the default
        // request and never sends 5.
        if (this.Data.DefaultLevel.Value)
        {
            this.ExecuteReadWriteFunction(() => ((BurnInFeatureScript)this.Script).SetDefaultBurnInLevelAndRefresh(this.Data.DefaultLevel.Value, this.WriteNode), FeatureSet.BurnIn.DefaultBurnInLevel);
        }
        else
        {
            this.ExecuteReadWriteFunction(() => ((BurnInFeatureScript)this.Script).SetBurnInLevelAndRefresh(this.Data.BurnInLevel.Value, this.WriteNode), FeatureSet.BurnIn.BurnInLevel);
        }

        // Same choice for time: the explicit time goes out only when DefaultTime is false.
        if (this.Data.DefaultTime.Value)
        {
            this.ExecuteReadWriteFunction(() => ((BurnInFeatureScript)this.Script).SetDefaultBurnInTimeAndRefresh(this.Data.DefaultTime.Value, this.WriteNode), FeatureSet.BurnIn.DefaultBurnInTime);
        }
        else
        {
            this.ExecuteReadWriteFunction(() => ((BurnInFeatureScript)this.Script).SetBurnInTimeAndRefresh(this.Data.BurnInTime.Value, this.WriteNode), FeatureSet.BurnIn.BurnInTime);
        }
    }

    /// <summary>
    /// Handles the feature data received.
    /// </summary>
    /// <param name="featureName">Name of the feature.</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // The item name picks the branch; a name that matches none of them is fetched and then
        // ignored.
        var value = this.Script.GetData(featureName);
        if (featureName == FeatureSet.BurnIn.BurnInEnabled)
        {
            // If the flag reads false, the configuration items are not requested, and TempData
            // keeps its earlier level, time and default values.
            this.TempData.FeatureEnabled = (bool)value.Rows[0][FeatureSet.BurnIn.BurnInEnabled];
            if (this.TempData.FeatureEnabled)
            {
                this.ReadConfigurationItems();
            }
        }
        else if (featureName == FeatureSet.BurnIn.BurnInLevel)
        {
            // Each branch reads row 0 in the column named after the item and casts it to int or
            // bool, so a missing row or a different type throws.
            this.TempData.BurnInLevel.Value = (int)value.Rows[0][FeatureSet.BurnIn.BurnInLevel];
        }
        else if (featureName == FeatureSet.BurnIn.BurnInTime)
        {
            this.TempData.BurnInTime.Value = (int)value.Rows[0][FeatureSet.BurnIn.BurnInTime];
        }
        else if (featureName == FeatureSet.BurnIn.DefaultBurnInLevel)
        {
            this.TempData.DefaultLevel.Value = (bool)value.Rows[0][FeatureSet.BurnIn.DefaultBurnInLevel];
        }
        else if (featureName == FeatureSet.BurnIn.DefaultBurnInTime)
        {
            this.TempData.DefaultTime.Value = (bool)value.Rows[0][FeatureSet.BurnIn.DefaultBurnInTime];
        }
     }

    /// <summary>
    /// Determines whether the Data is valid for reading from device.
    /// </summary>
    /// <param name="data">Feature data</param>
    /// <returns>
    ///   <c>true</c> if the Data is valid for reading from device; otherwise, <c>false</c>.
    /// </returns>
    private static bool AreFeatureDataItemsValid(FeatureData data)
    {
        // All five item keys that SetFeatureData indexes; adding a new item there without adding
        // it here lets a missing key reach the indexer.
        var itemData = new string[]
            {
                FeatureSet.BurnIn.BurnInEnabled, FeatureSet.BurnIn.BurnInTime, FeatureSet.BurnIn.BurnInLevel,
                FeatureSet.BurnIn.DefaultBurnInLevel, FeatureSet.BurnIn.DefaultBurnInTime,
            };

        // All with the ContainsKey method group returns true only when every key is present; it
        // returns false at the first missing one.
        return itemData.All(data.ItemData.ContainsKey);
    }

    /// <summary>
    /// Reads the configuration items from device.
    /// </summary>
    private void ReadConfigurationItems()
    {
        // Four separate requests in the order level, time, default level, default time; each
        // result comes back by item name to HandleFeatureDataReceived.
        var script = (BurnInFeatureScript)this.Script;
        this.ExecuteReadWriteFunction(() => script.RefreshBurnInLevel(this.ReadNode), FeatureSet.BurnIn.BurnInLevel);
        this.ExecuteReadWriteFunction(() => script.RefreshBurnInTime(this.ReadNode), FeatureSet.BurnIn.BurnInTime);
        this.ExecuteReadWriteFunction(() => script.RefreshDefaultBurnInLevel(this.ReadNode), FeatureSet.BurnIn.DefaultBurnInLevel);
        this.ExecuteReadWriteFunction(() => script.RefreshDefaultBurnInTime(this.ReadNode), FeatureSet.BurnIn.DefaultBurnInTime);
    }
    #endregion
}
