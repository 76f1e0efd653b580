using System.Collections.Generic;
using System.Data;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureLampSelection;
using Utility;

/// <summary>
/// A <seealso cref="FeatureDataHandlerBase"/> implementation for Feature LampSelection.
/// </summary>
internal class LampSelectionDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="LampSelectionDataHandler"/> class.
    /// </summary>
    /// <param name="model">Feature model.</param>
    /// <param name="feature">The feature object.</param>
    public LampSelectionDataHandler(LampSelectionViewModel model, IFeatures feature) : base(model, feature)
    {
    }
    #endregion

    #region Private Properties
    /// <summary>
    /// Gets the feature model.
    /// </summary>
    private LampSelectionViewModelData ViewModel => (LampSelectionViewModelData)this.Model;

    /// <summary>
    /// Gets the temporary feature model.
    /// </summary>
    private LampSelectionViewModelData TmpViewModel => (LampSelectionViewModelData)this.TempModel;
    #endregion

    #region IFileDataHandler Implementation
    /// <summary>
    /// Check's whether view data is valid for saving or not
    /// </summary>
    /// <returns>True, in case view data is valid For saving else false.</returns>
    public bool IsDataValidForSaving()
    {
        return this.Model.IsValid;
    }

    /// <summary>
    /// Save the Feature's configuration
    /// </summary>
    /// <param name="allowSaving">A value indicating whether the saving should proceed or not.</param>
    /// <returns>A <see cref="FeatureData"/> instance containing the current view configuration.</returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData configurationData = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);

        // An invalid model still yields a FeatureData with its ids but without any item tables.
        if (!this.Model.IsValid)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);
            this.InvokeErrorMessage(errorMessage, null);
            return configurationData;
        }

        // The selected index is assumed to point into the lamp list; an index outside it throws
        // here.
        LampSelection currentSelectedLamp = this.ViewModel.SelectableLamps.Parameters[this.ViewModel.SelectedLampIndex.Value];
        DataTable currentSelectedLampData = new DataTable();

        currentSelectedLampData.Columns.Add(Strings.LampSelection_Id, typeof(int));
        currentSelectedLampData.Columns.Add(Strings.LampSelection_Type, typeof(string));
        currentSelectedLampData.Columns.Add(Strings.LampSelection_Version, typeof(int));

        // The selected lamp is saved as a one row table with the same columns as the list, so
        // loading can match it by id, version and type.
        currentSelectedLampData.Rows.Add(currentSelectedLamp.Id.Value, currentSelectedLamp.Type, currentSelectedLamp.Version.Value);

        FeatureItemData selectedLampItemData = new FeatureItemData
        {
            ItemName = Utility.FeatureSet.LampSelection.SelectedLamp,
            FeatureData = currentSelectedLampData
        };

        configurationData.ItemData.Add(selectedLampItemData.ItemName, selectedLampItemData);

        DataTable availableLampsData = new DataTable();

        availableLampsData.Columns.Add(Strings.LampSelection_Id, typeof(int));
        availableLampsData.Columns.Add(Strings.LampSelection_Type, typeof(string));
        availableLampsData.Columns.Add(Strings.LampSelection_Version, typeof(int));

        // The whole list is saved, including any obsolete suffix on the type, and loading matches
        // the selection by that same type text.
        foreach (LampSelection lamp in this.ViewModel.SelectableLamps.Parameters)
        {
            availableLampsData.Rows.Add(lamp.Id.Value, lamp.Type, lamp.Version.Value);
        }

        FeatureItemData availableLampsItemData = new FeatureItemData
        {
            ItemName = Utility.FeatureSet.LampSelection.AvailableLamps,
            FeatureData = availableLampsData
        };

        configurationData.ItemData.Add(availableLampsItemData.ItemName, availableLampsItemData);

        return configurationData;
    }

    /// <summary>
    /// Update the Feature's view data from the given <see cref="FeatureData"/> instance.
    /// </summary>
    /// <param name="data">An instance of <see cref="FeatureData"/> containing data to be set in the view.</param>
    /// <param name="allowLoadingEnabled">Indicates whether loading intial features to ECU is allowed or not.</param>
    /// <param name="allowLoadingConfiguration">Indicates whether loading configuration into the ECU is allowed or not.</param>
    /// <returns>Returns the view model created from the specified data.</returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Both tables must be present, otherwise loading is rejected and nothing in the model is
        // changed.
        if (!data.ItemData.ContainsKey(FeatureSet.LampSelection.SelectedLamp) || !data.ItemData.ContainsKey(FeatureSet.LampSelection.AvailableLamps))
        {
            string errorMessage = string.Format(
                FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid,
                this.FeatureId);

            this.InvokeErrorMessage(errorMessage, null);
            return null;
        }

        // Changes go to a clone, so a load rejected below leaves the current model untouched.
        var viewModel = (LampSelectionViewModelData)this.Model.Clone();

        FeatureItemData data1 = data.ItemData[Utility.FeatureSet.LampSelection.AvailableLamps];

        if (data1.FeatureData.Rows.Count == 0)
        {
            this.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid,
                                    this.FeatureId), null);
            return null;
        }

        DataTable availableLamps = data1.FeatureData;

        data1 = data.ItemData[FeatureSet.LampSelection.SelectedLamp];

        // The selected lamp table must hold at least one row because only its first row is read.
        if (data1.FeatureData.Rows.Count == 0)
        {
            this.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid,
                                    this.FeatureId), null);
            return null;
        }

        // The list is cleared only after all checks pass, so a rejected load never leaves a
        // partially built list.
        viewModel.SelectableLamps.Parameters.Clear();

        foreach (DataRow row in availableLamps.Rows)
        {
            LampSelection lamp = new LampSelection
            {
                Type = (string)row[Strings.LampSelection_Type],
                Id = { Value = (int)row[Strings.LampSelection_Id] },
                Version = { Value = (int)row[Strings.LampSelection_Version] }
            };

            viewModel.SelectableLamps.Parameters.Add(lamp);
        }

        int max = availableLamps.Rows.Count - 1;
        string selectedLampType = (string)data1.FeatureData.Rows[0][Strings.LampSelection_Type];
        int selectedLampId = (int)data1.FeatureData.Rows[0][Strings.LampSelection_Id];
        int selectedLampVersion = (int)data1.FeatureData.Rows[0][Strings.LampSelection_Version];

        // The index maximum follows the loaded row count, so it must be set after the list is
        // rebuilt.
        viewModel.SelectedLampIndex.Max = max;
        // FindIndex returns -1 when no lamp matches id, version and type, so a loaded selection
        // missing from the list leaves the index at -1.
        viewModel.SelectedLampIndex.Value = viewModel.SelectableLamps.Parameters.FindIndex(
            lamp => (lamp.Id.Value == selectedLampId && lamp.Version.Value == selectedLampVersion) && lamp.Type == selectedLampType);

        return viewModel;
    }

    /// <summary>
    /// Read configuration in table format object.
    /// </summary>
    public override void ReadConfiguration()
    {
        var lampScript = (LampSelectionScriptBase)this.Script;

        this.ExecuteReadWriteFunction(() => lampScript.AvailableLampParameters(this.ReadNode), Utility.FeatureSet.LampSelection.AvailableLamps);

        // The available lamps are requested before the selected lamp, because the selected index
        // is looked up in the list they fill.
        this.ExecuteReadWriteFunction(() => lampScript.OnNodeAdded(this.ReadNode), Utility.FeatureSet.LampSelection.SelectedLamp);
    }

    /// <summary>
    /// Write configuration in table format object
    /// </summary>
    public override void WriteConfiguration()
    {
        var lampScript = (LampSelectionScriptBase)this.Script;

        // Writing only starts a read of the available lamps; the selection is written from the
        // received data handler once the list is back.
        this.ExecuteReadWriteFunction(() => lampScript.AvailableLampParameters(this.ReadNode), Utility.FeatureSet.LampSelection.AvailableLamps);
    }

    /// <inheritdoc />
    public override void HandleFeatureDataReceived(string featureName)
    {
        var data = Script.GetData(featureName);

        // Check if Read parameter is AvailableLamps
        if (featureName == Utility.FeatureSet.LampSelection.AvailableLamps)
        {
            SetViewSelectableLampData(data);

            // After a failed write, the freshly read list decides whether the chosen lamp still
            // exists; if it does, the selection is written again.
            if (State == CommLayerInterface.ReadWriteStatus.WriteFailed)
            {
                if (WriteSucceded())
                {
                    SetViewSelectedLampData();
                }
                else
                {
                    SetActionResultStatus(false, Strings.FooterText);
                }
            }
        }

        // Check if Read parameter is SelectedLamp
        else if (featureName == Utility.FeatureSet.LampSelection.SelectedLamp)
        {
            SetViewSelectedLampData(data);
        }
    }

    /// <summary>
    /// Sets the new ViewModel with updated values after reading
    /// </summary>
    /// <param name="data">A Data structure that contains Lamp information.</param>
    private void SetViewSelectableLampData(DataTable data)
    {
        DataView availableLampsView = data.DefaultView;

        // Rows are sorted by id before the list is built, so which duplicate is seen first, and
        // the list order the selected index refers to, follow id order rather than device order.
        availableLampsView.Sort = Strings.LampSelection_Id;

        DataTable availableLampsSortedTable = availableLampsView.ToTable();
        var viewModel = TmpViewModel;

        viewModel.SelectableLamps.Parameters.Clear();

        foreach (DataRow row in availableLampsSortedTable.Rows)
        {
            LampSelection lamp = new LampSelection
            {
                Id = { Value = (int)row[Strings.LampSelection_Id] },
                Version = { Value = (int)row[Strings.LampSelection_Version] },
                Type = (string)row[Strings.LampSelection_Type],
            };

            // A lamp is added only when no entry of its type is listed yet, so each unmarked type
            // appears once; a second row of the same type and version is dropped.
            if (viewModel.SelectableLamps.Parameters.All(lp => lp.Type != lamp.Type))
            {
                viewModel.SelectableLamps.Parameters.Add(lamp);
            }
            else if (viewModel.SelectableLamps.Parameters.Single(lp => lp.Type == lamp.Type).Version.Value !=
                     lamp.Version.Value)
            {
                LampSelection tempLamp = viewModel.SelectableLamps.Parameters.Single(lp => lp.Type == lamp.Type);

                viewModel.SelectableLamps.Parameters.Remove(tempLamp);

                // Example: rows sorted by id give type A at version 3 first, then type A at
                // version 2; the listed version 3 entry stays unmarked and the version 2 lamp is
                // added with the suffix. The existing entry is removed first so Single keeps
                // finding one match.
                if (tempLamp.Version.Value > lamp.Version.Value)
                {
                    lamp.Type += string.Format(Strings.LampSelection_ObsoleteVersionString, Strings.DisplayNameText);
                    viewModel.SelectableLamps.Parameters.Add(tempLamp);
                    viewModel.SelectableLamps.Parameters.Add(lamp);
                    continue;
                }

                lamp.Type += string.Format(Strings.LampSelection_ObsoleteVersionString, Strings.DisplayNameText);
                viewModel.SelectableLamps.Parameters.Add(lamp);
            }
        }
    }

    /// <summary>
    /// Sets the new ViewModel with updated values after reading
    /// </summary>
    /// <param name="data">A Data structure that contains Lamp information.</param>
    private void SetViewSelectedLampData(DataTable data)
    {
        // Only the first row is used; an empty table fails here.
        int lampNumber = (int)data.Rows[0][Strings.LampSelection_Id];
        int version = (int)data.Rows[0][Strings.LampSelection_Version];

        var viewModel = TmpViewModel;
        // Only id and version are matched here, not type, so a lamp renamed with the obsolete
        // suffix can still be selected; no match gives -1.
        viewModel.SelectedLampIndex.Value = viewModel.SelectableLamps.Parameters.FindIndex(
            l => (l.Id.Value == lampNumber && l.Version.Value == version));
    }

    /// <summary>
    /// Selects the currently selected lamp in the newly read lamp list,
    /// taking over the version read back if only the lamp id matches.
    /// </summary>
    /// <returns>True if the lamp was found in the read list, otherwise false.</returns>
    private bool WriteSucceded()
    {
        LampSelectionViewModelData newViewModel = TmpViewModel;
        LampSelection currentSelectedLamp = this.ViewModel.SelectableLamps.Parameters[this.ViewModel.SelectedLampIndex.Value];

        // If the written lamp is not found with both id and version, the first lamp with the same
        // id is taken and its version is copied onto the selected lamp in the current model, so
        // the index lookup below succeeds.
        if (!newViewModel.SelectableLamps.Parameters.Any(
            l => (l.Id.Value == currentSelectedLamp.Id.Value) &&
                 (l.Version.Value == currentSelectedLamp.Version.Value)))
        {
            LampSelection toSelect = newViewModel.SelectableLamps.Parameters.FirstOrDefault(
                l =>
                    (l.Id.Value == currentSelectedLamp.Id.Value));

            if (toSelect != null)
            {
                currentSelectedLamp.Version.Value = toSelect.Version.Value;
            }
            else
            {
                // No lamp with that id in the freshly read list means the write is treated as
                // failed.
                return false;
            }
        }

        newViewModel.SelectedLampIndex.Value = newViewModel.SelectableLamps.Parameters.FindIndex(l => (l.Id.Value == currentSelectedLamp.Id.Value) && (l.Version.Value == currentSelectedLamp.Version.Value));

        return true;
    }

    /// <summary>
    /// Writes the selected lamp id and version.
    /// </summary>
    private void SetViewSelectedLampData()
    {
        LampSelection selectedLamp = this.TmpViewModel.SelectableLamps.Parameters[this.TmpViewModel.SelectedLampIndex.Value];
        var lampScript = (LampSelectionScriptBase)this.Script;

        // The id and version are taken from the list just read, which may carry the version read
        // back from the device.
        this.ExecuteReadWriteFunction(() => lampScript.OnLampSelected(selectedLamp.Id.Value, selectedLamp.Version.Value, this.WriteNode), Utility.FeatureSet.LampSelection.SelectedLamp);
    }
    #endregion
}
