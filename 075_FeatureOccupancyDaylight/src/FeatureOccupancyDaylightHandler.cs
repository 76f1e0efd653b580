/*
 * Moves the occupancy and daylight settings between three forms: stored file data (FeatureData
 * holding DataTables), the view model, and the device script. SetFeatureData converts incoming
 * file data to the current feature version and copies its first rows into a clone of Model, while
 * GetFeatureData builds the same tables back from Model. ReadConfiguration and WriteConfiguration
 * queue script operations through the base ExecuteReadWriteFunction, each tagged with an item
 * name, and HandleFeatureDataReceived copies script results for such a name into TempModel. An
 * infinite prolong time is carried as 255 in files and script, while the model keeps a flag plus a
 * finite value.
 */
using System;
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureOccupancyDaylight;

/// <summary>
/// DataHandler for the OccupancyDaylight Contract
/// </summary>
internal class FeatureOccupancyDaylightHandler :
    FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Value for an infinite prolong time
    /// </summary>
    private const int INFINITE_VALUE = 255;

    /// <summary>
    /// Maximum prolong time
    /// </summary>
    private const int MAX_PROLONG_TIME = 150;

    #region --Constructor--
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="viewModel"></param>
    public FeatureOccupancyDaylightHandler(FeatureViewModel viewModel)
        : base(viewModel, Utility.FeatureSet.OccupancyDaylight)
    { }
    #endregion

    /// <summary>
    /// View model data
    /// </summary>
    private OccupancyDaylightViewModelData ViewModelData => (OccupancyDaylightViewModelData)Model;

    /// <summary>
    /// Temp view model data
    /// </summary>
    private OccupancyDaylightViewModelData TempViewModelData => (OccupancyDaylightViewModelData)TempModel;

    #region --Public methods--
    /// <summary>
    /// <see cref="IFileDataHandler.IsDataValidForSaving"/>
    /// </summary>
    /// <returns></returns>
    public bool IsDataValidForSaving()
    {
        // The same IsValid check gates GetFeatureData, so data that fails here also produces an
        // error and an item-less FeatureData when saving.
        return Model.IsValid;
    }

    /// <summary>
    /// <see cref="IFileDataHandler.SetFeatureData"/>
    /// </summary>
    /// <param name="data"></param>
    /// <param name="allowLoadingEnabled"></param>
    /// <param name="allowLoadingConfiguration"></param>
    /// <returns></returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // convert the data if available for the current version
        int featureVersion = Model.FeatureVersion;
        // The conversion targets the version of the current Model, not the version stored in data;
        // the rest of the method keeps reading the same data object afterwards.
        FeatureGenerics.Interfaces.IFeatureConversion conversion = new OccupancyDaylightConversion();

        // convert the data only if available which can be used within the current version
        if (conversion.ConversionPossible(data, featureVersion))
        {
            var conversionResult = new System.Collections.Generic.List<string>();
            try
            {
                conversion.ConvertData(data, featureVersion, conversionResult);
            }
            catch (Exception)
            {
                // Any exception from the conversion aborts the load with a null result, before
                // Model is cloned, so the existing model is left as it was.
                InvokeErrorMessage(
                    String.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId),
                    null);
                return null;
            }
        }
        // in a version where its not implemented yet
        else
        {
            // Data whose version cannot be converted to the current one is rejected here without
            // any values being read.
            InvokeErrorMessage(String.Format(
                FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion), null);
            return null;
        }

        // This check runs after conversion, so it tests the converted item set; without the Values
        // item there is nothing to load.
        if (!data.ItemData.ContainsKey(Utility.FeatureSet.OccupancyDaylight.Values))
        {
            InvokeErrorMessage(String.Format(
                FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }

        // Values are written into a clone, so Model itself only changes if the caller adopts the
        // returned object.
        OccupancyDaylightViewModelData newModel = (OccupancyDaylightViewModelData)Model.Clone();

        FeatureItemData values = data.ItemData[Utility.FeatureSet.OccupancyDaylight.Values];
        // Only the first row of the Values table is read, for this field and for every field
        // below.
        Int32 prolongTime = values.FeatureData.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.ProlongTime);

        // The raw 255 becomes the flag; for example a stored 255 gives flag true with ProlongTime
        // 150, and a stored 30 gives flag false with ProlongTime 30.
        newModel.ProlongTimeInfinite = (prolongTime == INFINITE_VALUE);

        newModel.HoldTime.Value = values.FeatureData.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.HoldTime);
        newModel.ProlongTime.Value = prolongTime == INFINITE_VALUE ? MAX_PROLONG_TIME : prolongTime;
        newModel.Occupancy.Value = values.FeatureData.Rows[0].Field<Boolean>(Utility.FeatureSet.OccupancyDaylight.Occupancy);
        newModel.GraceFading.Value = values.FeatureData.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.GraceFading);
        newModel.LedIndicator.Value = values.FeatureData.Rows[0].Field<Boolean>(Utility.FeatureSet.OccupancyDaylight.LedIndicator);
        newModel.DaylightBasedControl.Value = values.FeatureData.Rows[0].Field<Boolean>(Utility.FeatureSet.OccupancyDaylight.DaylightBasedControl);
        newModel.BackgroundLightLevel.Value = values.FeatureData.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.BackgroundLightLevel);

        // The two extra items are indexed directly, without a ContainsKey check, and only when the
        // clone reports HasScriptV2Values; each item holds a table whose column has the same name
        // as the item.
        if (newModel.HasScriptV2Values)
        {
            FeatureItemData mode = data.ItemData[Utility.FeatureSet.OccupancyDaylight.OccupancyMode];
            newModel.OccupancyMode.Value = mode.FeatureData.Rows[0].Field<Byte>(Utility.FeatureSet.OccupancyDaylight.OccupancyMode);

            FeatureItemData eco = data.ItemData[Utility.FeatureSet.OccupancyDaylight.EcoLevel];
            newModel.EcoLevel.Value = eco.FeatureData.Rows[0].Field<Byte>(Utility.FeatureSet.OccupancyDaylight.EcoLevel);
        }

        // valid Items now
        newModel.Validate();

        // Validate runs first, so the returned model already reflects whether the loaded values
        // are valid.
        return newModel;
    }

    /// <summary>
    /// <see cref="IFileDataHandler.GetFeatureData"/>
    /// </summary>
    /// <param name="allowSaving"></param>
    /// <returns></returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Created before the validity check, so the invalid path still returns an object carrying
        // the ID, extension and version, but with no items.
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            // no saving possible if in invalid state
            InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);

            return featureData;
        }

        FeatureItemData dataItem = new FeatureItemData();

        dataItem.ItemName = Utility.FeatureSet.OccupancyDaylight.Values;

        // Rows.Add with an object array fills columns by position, so this column order must match
        // the order of the values added below.
        DataTable data = new DataTable(Utility.FeatureSet.OccupancyDaylight.Values);
        data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.HoldTime, typeof(int));
        data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.ProlongTime, typeof(int));
        data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.GraceFading, typeof(int));
        data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.BackgroundLightLevel, typeof(int));
        data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.LedIndicator, typeof(bool));
        data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.Occupancy, typeof(bool));
        data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.DaylightBasedControl, typeof(bool));

        // When the infinite flag is set, 255 is written whatever ProlongTime holds; with the flag
        // clear and a value of 90, 90 is written.
        data.Rows.Add(new object[]
        {
            ViewModelData.HoldTime.Value,
            ViewModelData.ProlongTimeInfinite ? INFINITE_VALUE : ViewModelData.ProlongTime.Value,
            ViewModelData.GraceFading.Value,
            ViewModelData.BackgroundLightLevel.Value,
            ViewModelData.LedIndicator.Value,
            ViewModelData.Occupancy.Value,
            ViewModelData.DaylightBasedControl.Value
        });

        dataItem.FeatureData = data;

        // The item name is the dictionary key, and it matches the key that SetFeatureData looks
        // up.
        featureData.ItemData.Add(dataItem.ItemName, dataItem);

        // Each extra setting gets its own one-row, one-column Byte table, whose table, column and
        // item names are the same constant, the shape that SetFeatureData reads back.
        if (ViewModelData.HasScriptV2Values)
        {
            // A fresh instance is required because the previous one is already stored in the
            // dictionary; reusing it would alter the stored Values item.
            dataItem = new FeatureItemData();

            dataItem.ItemName = Utility.FeatureSet.OccupancyDaylight.OccupancyMode;

            data = new DataTable(Utility.FeatureSet.OccupancyDaylight.OccupancyMode);
            data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.OccupancyMode, typeof(Byte));
            data.Rows.Add(new object[] { ViewModelData.OccupancyMode.Value });

            dataItem.FeatureData = data;

            featureData.ItemData.Add(dataItem.ItemName, dataItem);

            dataItem = new FeatureItemData();

            dataItem.ItemName = Utility.FeatureSet.OccupancyDaylight.EcoLevel;

            data = new DataTable(Utility.FeatureSet.OccupancyDaylight.EcoLevel);
            data.Columns.Add(Utility.FeatureSet.OccupancyDaylight.EcoLevel, typeof(Byte));
            data.Rows.Add(new object[] { ViewModelData.EcoLevel.Value });

            dataItem.FeatureData = data;

            featureData.ItemData.Add(dataItem.ItemName, dataItem);
        }

        return featureData;
    }

    /// <summary>
    /// <see cref="FeatureDataHandlerBase.ReadConfiguration"/>
    /// </summary>
    public override void ReadConfiguration()
    {
        // A hard cast: the script must be an OccupancyDaylightNode for the base values to be read
        // at all.
        OccupancyDaylightNode scriptV1 = (OccupancyDaylightNode)Script;
        base.ExecuteReadWriteFunction(() => scriptV1.QueueNodeUpdate(ReadNode), Utility.FeatureSet.OccupancyDaylight.Values);

        // The soft cast makes the mode and eco-level reads optional: they are queued only when the
        // script is also an OccupancyFeature.
        OccupancyFeature scriptV2 = Script as OccupancyFeature;

        // only if v2 is supported by the script
        if (scriptV2 != null)
        {
            base.ExecuteReadWriteFunction(() => scriptV2.ResetOccupancyData(ReadNode), Utility.FeatureSet.OccupancyDaylight.OccupancyMode);
            base.ExecuteReadWriteFunction(() => scriptV2.ResetEcoLevelData(ReadNode), Utility.FeatureSet.OccupancyDaylight.EcoLevel);
        }
    }

    /// <summary>
    /// <see cref="FeatureDataHandlerBase.WriteConfiguration"/>
    /// </summary>
    public override void WriteConfiguration()
    {
        OccupancyDaylightNode scriptV1 = (OccupancyDaylightNode)Script;
        // Uses the same prolong encoding as GetFeatureData, so the script receives 255 for an
        // infinite time.
        base.ExecuteReadWriteFunction(() => scriptV1.QueueSettingsUpdate(ViewModelData.HoldTime.Value,
            ViewModelData.ProlongTimeInfinite ? INFINITE_VALUE : ViewModelData.ProlongTime.Value,
            ViewModelData.GraceFading.Value,
            ViewModelData.BackgroundLightLevel.Value, ViewModelData.LedIndicator.Value,
            ViewModelData.Occupancy.Value,
            ViewModelData.DaylightBasedControl.Value, WriteNode), Utility.FeatureSet.OccupancyDaylight.Values);

        // As in ReadConfiguration, the mode and eco-level writes are skipped for scripts that are
        // not an OccupancyFeature.
        OccupancyFeature scriptV2 = Script as OccupancyFeature;

        // only if v2 is supported by the script
        if (scriptV2 != null)
        {
            base.ExecuteReadWriteFunction(() => scriptV2.WriteOccupancyMode(ViewModelData.OccupancyMode.Value, WriteNode), Utility.FeatureSet.OccupancyDaylight.OccupancyMode);
            base.ExecuteReadWriteFunction(() => scriptV2.WriteEcoLevelValue(ViewModelData.EcoLevel.Value, WriteNode), Utility.FeatureSet.OccupancyDaylight.EcoLevel);
        }
    }

    /// <summary>
    /// <see cref="FeatureDataHandlerBase.HandleFeatureDataReceived"/>
    /// </summary>
    /// <param name="featureName"></param>
    public override void HandleFeatureDataReceived(String featureName)
    {
        Int32 prolongTime = 0;
        // The table is fetched by feature name, and only the three names checked below are
        // handled; any other name is fetched and then ignored.
        DataTable result = base.Script.GetData(featureName);

        if (featureName == Utility.FeatureSet.OccupancyDaylight.Values)
        {
            // Results go into TempModel, not Model, unlike the file-loading path.
            TempViewModelData.HoldTime.Value = result.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.HoldTime);

            prolongTime = result.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.ProlongTime);

            // Value for Infinite time
            if (prolongTime == INFINITE_VALUE)
            {
                // Value changes the existing model value!
                TempViewModelData.ProlongTimeInfinite = true;
            }
            // Value for finite time
            else
            {
                // Value changes the existing model value!
                TempViewModelData.ProlongTime.Value = prolongTime;
                // In the infinite branch ProlongTime.Value keeps its previous value, whereas
                // SetFeatureData sets it to 150; for example, a previous 40 followed by a received
                // 255 leaves 40 together with the flag set.
                TempViewModelData.ProlongTimeInfinite = false;
            }

            TempViewModelData.DaylightBasedControl.Value = result.Rows[0].Field<Boolean>(Utility.FeatureSet.OccupancyDaylight.DaylightBasedControl);
            TempViewModelData.Occupancy.Value = result.Rows[0].Field<Boolean>(Utility.FeatureSet.OccupancyDaylight.Occupancy);
            TempViewModelData.GraceFading.Value = result.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.GraceFading);
            TempViewModelData.BackgroundLightLevel.Value = result.Rows[0].Field<Int32>(Utility.FeatureSet.OccupancyDaylight.BackgroundLightLevel);
            TempViewModelData.LedIndicator.Value = result.Rows[0].Field<Boolean>(Utility.FeatureSet.OccupancyDaylight.LedIndicator);

            // Only the Values branch revalidates; mode and eco-level updates change TempModel
            // without calling Validate.
            TempViewModelData.Validate();
        }
        else if (featureName == Utility.FeatureSet.OccupancyDaylight.OccupancyMode)
        {
            // The received mode is read as a Byte, the same type used for the file column and the
            // script write.
            TempViewModelData.OccupancyMode.Value = result.Rows[0].Field<Byte>(Utility.FeatureSet.OccupancyDaylight.OccupancyMode);
        }
        else if (featureName == Utility.FeatureSet.OccupancyDaylight.EcoLevel)
        {
            TempViewModelData.EcoLevel.Value = result.Rows[0].Field<Byte>(Utility.FeatureSet.OccupancyDaylight.EcoLevel);
        }
    }
    #endregion
}
