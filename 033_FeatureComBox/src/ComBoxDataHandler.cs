/*
 * Moves the ten ComBox parameters between three places. The first is a file-side FeatureData,
 * where each parameter sits in its own one-row DataTable stored under its name. The second is the
 * live Model, which is cloned on load and read on save and on device writes. The third is a device
 * table from the script, which is copied into TempModel instead. SetFeatureData reads exactly the
 * table shape that GetFeatureData writes, so saved data loads back. Device reads and writes both
 * go through the base class's ExecuteReadWriteFunction, tagged with FeatureSet.ComBox.Values.
 */
using System.Data;
using System.Linq;
using FeatureComBox;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// ComBox ComBoxDataHandler is responsible of doing data handling tasks,
/// i.e. handling received data, writing data and response for button and data sending command from Layout GUI.
/// </summary>
internal class ComBoxDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// The body is empty, so any setup for the ComBox feature set happens in the base constructor.
    /// </summary>
    public ComBoxDataHandler(ComBoxViewModel viewModel) : base(viewModel, FeatureSet.ComBox)
    {
        // no operation
    }

    /// <inheritdoc cref="FeatureDataHandlerBase.Model" />
    private ComBoxViewModelData Model => (ComBoxViewModelData) base.Model;

    /// <inheritdoc cref="FeatureDataHandlerBase.TempModel" />
    private ComBoxViewModelData TempModel => (ComBoxViewModelData) base.TempModel;

    /// <inheritdoc />
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Only the presence of all ten keys is checked here; a missing key logs an error naming
        // FeatureId and returns null rather than a partial model.
        if (!IsValidModel(data))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        // Works on a clone so the live Model stays untouched; when configuration loading is off,
        // the result is just a validated copy of the current values.
        var viewModelData = (ComBoxViewModelData) Model.Clone();

        if (allowLoadingConfiguration)
        {
            // Each item is read as its own table whose first row holds the value in a column of
            // the same name, the shape GetFeatureData writes. An empty table makes Rows[0] throw,
            // and the (int) unbox throws InvalidCastException if the cell holds any other type,
            // such as a long or a string.
            viewModelData.DimmingInterface.Value = (int) data.ItemData[FeatureSet.ComBox.DimmingInterface].FeatureData.Rows[0][FeatureSet.ComBox.DimmingInterface];
            viewModelData.NumberOfLamps.Value = (int) data.ItemData[FeatureSet.ComBox.NumberOfLamps].FeatureData.Rows[0][FeatureSet.ComBox.NumberOfLamps];
            viewModelData.NumberOfDrivers.Value = (int) data.ItemData[FeatureSet.ComBox.NumberOfDrivers].FeatureData.Rows[0][FeatureSet.ComBox.NumberOfDrivers];
            viewModelData.PhotocellOnLevel.Value = (int) data.ItemData[FeatureSet.ComBox.PhotocellOnLevel].FeatureData.Rows[0][FeatureSet.ComBox.PhotocellOnLevel];
            viewModelData.LuxLumGain.Value = (int) data.ItemData[FeatureSet.ComBox.LuxLumGain].FeatureData.Rows[0][FeatureSet.ComBox.LuxLumGain];
            viewModelData.LampLifeTime.Value = (int) data.ItemData[FeatureSet.ComBox.LampLifeTime].FeatureData.Rows[0][FeatureSet.ComBox.LampLifeTime];
            viewModelData.IntelligentLuminaire.Value = (int) data.ItemData[FeatureSet.ComBox.IntelligentLuminaire].FeatureData.Rows[0][FeatureSet.ComBox.IntelligentLuminaire];
            viewModelData.PhotocellOffLevel.Value = (int) data.ItemData[FeatureSet.ComBox.PhotocellOffLevel].FeatureData.Rows[0][FeatureSet.ComBox.PhotocellOffLevel];
            viewModelData.LampTechnology.Value = (int) data.ItemData[FeatureSet.ComBox.LampTechnology].FeatureData.Rows[0][FeatureSet.ComBox.LampTechnology];
            viewModelData.Switching.Value = (int) data.ItemData[FeatureSet.ComBox.Switching].FeatureData.Rows[0][FeatureSet.ComBox.Switching];
        }

        // Validation runs on the clone in both branches, before it is handed back.
        viewModelData.Validate();

        return viewModelData;
    }

    /// <inheritdoc />
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The header of id, extension and version is always filled, even when allowSaving is false
        // and no items are added.
        var data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model only raises a warning; the data is still built and returned, and
        // IsDataValidForSaving exposes the same check for callers that need to block the save.
        if (!Model.IsValid)
        {
            InvokeErrorMessage(GetModelIsNotValidWarningText());
        }

        if (allowSaving)
        {
            // Each parameter becomes a one-column, one-row int table named after the parameter and
            // stored under that name. For example, Switching = 2 gives table Switching with column
            // Switching and row [2], which SetFeatureData reads back as Rows[0][Switching]. Items
            // are keyed by name, so their order here does not matter to loading.
            var intelligentLuminaireData = new DataTable(FeatureSet.ComBox.IntelligentLuminaire);
            intelligentLuminaireData.Columns.Add(FeatureSet.ComBox.IntelligentLuminaire, typeof(int));
            intelligentLuminaireData.Rows.Add(Model.IntelligentLuminaire.Value);
            var intelligentLuminaireDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.IntelligentLuminaire, FeatureData = intelligentLuminaireData};
            data.ItemData.Add(intelligentLuminaireDataForFeature.ItemName, intelligentLuminaireDataForFeature);

            var dimminingInterfaceData = new DataTable(FeatureSet.ComBox.DimmingInterface);
            dimminingInterfaceData.Columns.Add(FeatureSet.ComBox.DimmingInterface, typeof(int));
            dimminingInterfaceData.Rows.Add(Model.DimmingInterface.Value);
            var dimmingInterfaceDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.DimmingInterface, FeatureData = dimminingInterfaceData};
            data.ItemData.Add(dimmingInterfaceDataForFeature.ItemName, dimmingInterfaceDataForFeature);

            var numberOfLampsData = new DataTable(FeatureSet.ComBox.NumberOfLamps);
            numberOfLampsData.Columns.Add(FeatureSet.ComBox.NumberOfLamps, typeof(int));
            numberOfLampsData.Rows.Add(Model.NumberOfLamps.Value);
            var numberOfLampsDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.NumberOfLamps, FeatureData = numberOfLampsData};
            data.ItemData.Add(numberOfLampsDataForFeature.ItemName, numberOfLampsDataForFeature);

            var numberOfDriversData = new DataTable(FeatureSet.ComBox.NumberOfDrivers);
            numberOfDriversData.Columns.Add(FeatureSet.ComBox.NumberOfDrivers, typeof(int));
            numberOfDriversData.Rows.Add(Model.NumberOfDrivers.Value);
            var numberOfDriversDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.NumberOfDrivers, FeatureData = numberOfDriversData};
            data.ItemData.Add(numberOfDriversDataForFeature.ItemName, numberOfDriversDataForFeature);

            var photocellOnLevelData = new DataTable(FeatureSet.ComBox.PhotocellOnLevel);
            photocellOnLevelData.Columns.Add(FeatureSet.ComBox.PhotocellOnLevel, typeof(int));
            photocellOnLevelData.Rows.Add(Model.PhotocellOnLevel.Value);
            var photocellOnLevelDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.PhotocellOnLevel, FeatureData = photocellOnLevelData};
            data.ItemData.Add(photocellOnLevelDataForFeature.ItemName, photocellOnLevelDataForFeature);

            var luxLumGainData = new DataTable(FeatureSet.ComBox.LuxLumGain);
            luxLumGainData.Columns.Add(FeatureSet.ComBox.LuxLumGain, typeof(int));
            luxLumGainData.Rows.Add(Model.LuxLumGain.Value);
            var luxLumGainDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.LuxLumGain, FeatureData = luxLumGainData};
            data.ItemData.Add(luxLumGainDataForFeature.ItemName, luxLumGainDataForFeature);

            var lampLifeTimeData = new DataTable(FeatureSet.ComBox.LampLifeTime);
            lampLifeTimeData.Columns.Add(FeatureSet.ComBox.LampLifeTime, typeof(int));
            lampLifeTimeData.Rows.Add(Model.LampLifeTime.Value);
            var lampLifeTimeDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.LampLifeTime, FeatureData = lampLifeTimeData};
            data.ItemData.Add(lampLifeTimeDataForFeature.ItemName, lampLifeTimeDataForFeature);

            var photocellOffLevelData = new DataTable(FeatureSet.ComBox.PhotocellOffLevel);
            photocellOffLevelData.Columns.Add(FeatureSet.ComBox.PhotocellOffLevel, typeof(int));
            photocellOffLevelData.Rows.Add(Model.PhotocellOffLevel.Value);
            var photocellOffLevelDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.PhotocellOffLevel, FeatureData = photocellOffLevelData};
            data.ItemData.Add(photocellOffLevelDataForFeature.ItemName, photocellOffLevelDataForFeature);

            var lampTechnologyData = new DataTable(FeatureSet.ComBox.LampTechnology);
            lampTechnologyData.Columns.Add(FeatureSet.ComBox.LampTechnology, typeof(int));
            lampTechnologyData.Rows.Add(Model.LampTechnology.Value);
            var lampTechnologyDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.LampTechnology, FeatureData = lampTechnologyData};
            data.ItemData.Add(lampTechnologyDataForFeature.ItemName, lampTechnologyDataForFeature);

            var switchingData = new DataTable(FeatureSet.ComBox.Switching);
            switchingData.Columns.Add(FeatureSet.ComBox.Switching, typeof(int));
            switchingData.Rows.Add(Model.Switching.Value);
            var switchingDataForFeature = new FeatureItemData {ItemName = FeatureSet.ComBox.Switching, FeatureData = switchingData};
            data.ItemData.Add(switchingDataForFeature.ItemName, switchingDataForFeature);
        }

        return data;
    }

    /// <inheritdoc />
    public bool IsDataValidForSaving()
    {
        // Same test GetFeatureData warns on, but without raising a message.
        return Model.IsValid;
    }

    /// <inheritdoc />
    public override void ReadConfiguration()
    {
        // ReadDataFromDevice does the work by asking the script to refresh ReadNode; the base
        // wrapper is given FeatureSet.ComBox.Values alongside it.
        ExecuteReadWriteFunction(ReadDataFromDevice, FeatureSet.ComBox.Values);
    }

    /// <inheritdoc />
    public override void WriteConfiguration()
    {
        // The values travel as a bare array without names, so position alone ties each value to
        // its parameter. They are in alphabetical name order, the same order as IsValidModel's
        // list. The array is built here, so it holds the Model values as they were when
        // WriteConfiguration was called.
        var values = new[]
        {
            Model.DimmingInterface.Value,
            Model.IntelligentLuminaire.Value,
            Model.LampLifeTime.Value,
            Model.LampTechnology.Value,
            Model.LuxLumGain.Value,
            Model.NumberOfDrivers.Value,
            Model.NumberOfLamps.Value,
            Model.PhotocellOffLevel.Value,
            Model.PhotocellOnLevel.Value,
            Model.Switching.Value
        };

        // Passed as a lambda, so the queue call against WriteNode happens only when
        // ExecuteReadWriteFunction invokes it.
        ExecuteReadWriteFunction(() => ((ComBoxScript) Script).QueueWrite(values, WriteNode), FeatureSet.ComBox.Values);
    }

    // Overridden methods
    /// <inheritdoc />
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Unlike the file format, the device data is a single table whose first row carries all
        // ten parameters as columns. Values go into TempModel, so this method leaves Model
        // unchanged. An empty table or a non-int cell throws, as in SetFeatureData.
        var dataTable = Script.GetData(featureName);
        TempModel.NumberOfDrivers.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.NumberOfDrivers];
        TempModel.PhotocellOnLevel.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.PhotocellOnLevel];
        TempModel.LampTechnology.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.LampTechnology];
        TempModel.PhotocellOffLevel.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.PhotocellOffLevel];
        TempModel.LampLifeTime.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.LampLifeTime];
        TempModel.IntelligentLuminaire.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.IntelligentLuminaire];
        TempModel.Switching.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.Switching];
        TempModel.LuxLumGain.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.LuxLumGain];
        TempModel.NumberOfLamps.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.NumberOfLamps];
        TempModel.DimmingInterface.Value = (int) dataTable.Rows[0][FeatureSet.ComBox.DimmingInterface];
    }

    // Private methods
    /// <summary>
    /// Checks if the given FeatureData contains all of the needed DataItems
    /// </summary>
    private static bool IsValidModel(FeatureData data)
    {
        // Same ten names as the other lists; adding a parameter means updating this list,
        // SetFeatureData, GetFeatureData, WriteConfiguration and HandleFeatureDataReceived
        // together.
        var definedDataItems = new[]
        {
            FeatureSet.ComBox.DimmingInterface,
            FeatureSet.ComBox.IntelligentLuminaire,
            FeatureSet.ComBox.LampLifeTime,
            FeatureSet.ComBox.LampTechnology,
            FeatureSet.ComBox.LuxLumGain,
            FeatureSet.ComBox.NumberOfDrivers,
            FeatureSet.ComBox.NumberOfLamps,
            FeatureSet.ComBox.PhotocellOffLevel,
            FeatureSet.ComBox.PhotocellOnLevel,
            FeatureSet.ComBox.Switching
        };

        // Checks keys only: an item present with an empty table passes here yet fails at Rows[0]
        // when loading.
        return definedDataItems.All(data.ItemData.ContainsKey);
    }

    /// <summary>
    /// Private method to get config item and read the configuration
    /// </summary>
    private void ReadDataFromDevice()
    {
        ((ComBoxScript) Script).RefreshNode(ReadNode);
    }

    /// <summary>
    /// The warning shown when the model is saved while not valid.
    /// </summary>
    private string GetModelIsNotValidWarningText()
    {
        // FeatureId fills the format placeholder, so the message names the feature.
        return string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
    }
}
