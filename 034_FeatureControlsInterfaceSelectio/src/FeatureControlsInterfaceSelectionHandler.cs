using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FeatureControlsInterfaceSelection;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;
using Interfaces = FeatureControlsInterfaceSelection.Interfaces;

/// <summary>
/// Handler for the <see cref="ControlsInterfaceSelection"/> feature.
/// </summary>
internal class FeatureControlsInterfaceSelectionHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Lookup for Interfaces; to translate from coded interface to string version.
    /// </summary>
    private readonly Dictionary<Interfaces, string> _interfacesLookup = new Dictionary<Interfaces, string>();

    /// <summary>
    /// Gets the current <see cref="ControlsInterfaceSelectionViewModelData"/> the handler is using .
    /// </summary>
    private ControlsInterfaceSelectionViewModelData Model => (ControlsInterfaceSelectionViewModelData)base.Model;

    /// <summary>
    /// Gets the current temporary <see cref="ControlsInterfaceSelectionViewModelData"/> the handler is using .
    /// </summary>
    private ControlsInterfaceSelectionViewModelData TempModel => (ControlsInterfaceSelectionViewModelData)base.TempModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="FeatureControlsInterfaceSelectionHandler"/> class.
    /// </summary>
    /// <param name="model">The <see cref="FeatureViewModel"/> for feature.</param>
    public FeatureControlsInterfaceSelectionHandler(ControlsInterfaceSelectionViewModel model) : base(model, FeatureSet.ControlsInterfaceSelection)
    {
        // Display strings must stay unique, because the reverse lookups below use
        // Single/SingleOrDefault on the value. Several strings are taken from the linked feature's
        // FeatureId so they match the names held in the view model.
        _interfacesLookup.Add(Interfaces.ControlsInterfaceSelection, "Enabled Interface");
        _interfacesLookup.Add(Interfaces.CodedLineSwitch, "Coded Line Switch");
        _interfacesLookup.Add(Interfaces.DTP, "DTP");
        _interfacesLookup.Add(Interfaces.Reserved3, "Reserved 3");
        _interfacesLookup.Add(Interfaces.Reserved4, "Reserved 4");
        _interfacesLookup.Add(Interfaces.MinDimLevelOneToTenVolt, FeatureSet.MinDimLevelOneToTenVolt.FeatureId);
        _interfacesLookup.Add(Interfaces.TouchAndDim, FeatureSet.TouchAndDim.FeatureId);
        _interfacesLookup.Add(Interfaces.LineSwitch, FeatureSet.LineSwitch.FeatureId);
        _interfacesLookup.Add(Interfaces.CodedMains, FeatureSet.CodedMains.FeatureId);
        _interfacesLookup.Add(Interfaces.AmpDim, FeatureSet.AmpDim.FeatureId);
        _interfacesLookup.Add(Interfaces.DynadimmerBitronix, "Dynadimmer - Bitronix");
        _interfacesLookup.Add(Interfaces.LumiStep, FeatureSet.LumiStep.FeatureId);
        _interfacesLookup.Add(Interfaces.Dynadimmer, FeatureSet.Dynadim.FeatureId);
        _interfacesLookup.Add(Interfaces.LumiStepNecklace, FeatureSet.LumiStepNecklace.FeatureId);
        _interfacesLookup.Add(Interfaces.Undefined, "Unknown");
        _interfacesLookup.Add(Interfaces.DynadimmerDualChannel, FeatureSet.DynadimmerDualChannel.FeatureId);
    }

    /// <summary>
    /// Return true if data is valid for saving.
    /// </summary>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool IsDataValidForSaving() => Model.IsValid;

    /// <summary>
    /// Get part of data model belonging to this Feature.
    /// </summary>
    /// <param name="allowSaving">True if performing a save action.</param>
    /// <returns>
    /// The <see cref="FeatureData"/>.
    /// </returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // On invalid data the caller still gets a FeatureData, just with no items, after the error
        // is reported.
        if (!Model.IsValid)
        {
            string err = "Can't get feature data. ViewModel data is not valid."; // No translation needed; this should never happen during execution.
            InvokeErrorMessage(err, null);
            return data;
        }

        FeatureItemData interfaceData = new FeatureItemData
        {
            ItemName = FeatureSet.ControlsInterfaceSelection.SelectedInterface,
            FeatureData = GetInterfaceData(),
        };
        data.ItemData.Add(interfaceData.ItemName, interfaceData);

        // Check if the override functionality is supported.
        if (Model.HasOverrideFunctionality)
        {
            interfaceData = new FeatureItemData
            {
                ItemName = FeatureSet.ControlsInterfaceSelection.OverrideInterfaces,
                FeatureData = GetOverrideInterfaceData(),
            };
            data.ItemData.Add(interfaceData.ItemName, interfaceData);
        }

        return data;
    }

    /// <summary>
    /// Populate this FeatureViewModel from a Configuration structure.
    /// </summary>
    /// <param name="data">Current configuration of device.</param>
    /// <param name="allowLoadingEnabled">Indicates whether to enable or not the controls to be loaded.</param>
    /// <param name="allowLoadingConfiguration">Indicates whether to load the configuration into the controls.</param>
    /// <returns>
    /// The <see cref="FeatureViewModel"/>.
    /// </returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (data.ItemData.TryGetValue(FeatureSet.ControlsInterfaceSelection.SelectedInterface, out var selectedInterfaceData) == false)
        {
            string errorString = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, FeatureId);
            InvokeErrorMessage(errorString, null);
            return null;
        }

        // Works on a clone so Model stays untouched. If loading fails, null is returned and the
        // clone is discarded.
        ControlsInterfaceSelectionViewModelData tempModel = (ControlsInterfaceSelectionViewModelData)Model.Clone();

        // This assumes the item has at least one row and that its column holds a string. An empty
        // table or a DBNull value throws.
        string selectedInterfaceName = (string)selectedInterfaceData.FeatureData.Rows[0][FeatureSet.ControlsInterfaceSelection.SelectedInterface];
        int selectedParameterIndex = GetSelectedInterfaceParameterIndex(tempModel, selectedInterfaceName);

        // The index may be -1 when no available interface matches the loaded name; it is passed on
        // as is.
        tempModel.SetSelectedInterface(selectedParameterIndex, null);

        // Read data for overrides if feature has override functionality.
        tempModel = LoadOverrideInterfaces(tempModel, data);
        // Null means the override data was missing or held an unknown interface; the error has
        // already been reported.
        if (tempModel == null)
        {
            return null;
        }

        // Validate runs last, after both the selection and the overrides are applied, so it checks
        // the combined state.
        tempModel.Validate();

        return tempModel;
    }

    /// <summary>
    /// Reads the configuration, using the specified node.
    /// </summary>
    public override void ReadConfiguration()
    {
        ControlsInterfaceSelectionFeature scriptV2;
        ControlsInterfaceFeature2 scriptV1;

        // Script versions are tried newest first. If Script matches none of the three types,
        // nothing is queued and no error is raised.
        if (Script is ControlsInterfaceFeature scriptV3)
        {
            List<Interfaces> availableInterfaces = GetAvailableInterfaces(TempModel);
            ExecuteReadWriteFunction(() => scriptV3.QueueInterfaceRefresh(availableInterfaces, ReadNode), FeatureSet.ControlsInterfaceSelection.SelectedInterface);
        }
        else if ((scriptV2 = Script as ControlsInterfaceSelectionFeature) != null)
        {
            ExecuteReadWriteFunction(() => scriptV2.QueueInterfaceRead(ReadNode), FeatureSet.ControlsInterfaceSelection.SelectedInterface);
        }
        else if ((scriptV1 = Script as ControlsInterfaceFeature2) != null)
        {
            ExecuteReadWriteFunction(() => scriptV1.RequestInterfaceRefresh(ReadNode), FeatureSet.ControlsInterfaceSelection.SelectedInterface);
        }
    }

    /// <summary>
    /// Writes the configuration, using the specified node.
    /// </summary>
    public override void WriteConfiguration()
    {
        ControlsInterfaceSelectionFeature scriptV2;
        ControlsInterfaceFeature2 scriptV1;

        Interfaces selectedInterface = GetSelectedInterfaceFromModel(Model);

        // LumiStepNecklace is a hidden interface, so it is swapped for the one visible interface
        // left in the temp model. If zero or several remain, the selection from the model is
        // written unchanged.
        if (selectedInterface == Interfaces.LumiStepNecklace)
        {
            // If no state could be found keep the current selection.
            if (TryGetSelectedInterfaceFromViewModel(out Interfaces availableInterface, TempModel))
            {
                selectedInterface = availableInterface;
            }
        }

        // Available interfaces come from TempModel, which HandleFeatureDataReceived fills from the
        // device read. UsedMemoryBanks uses Model instead.
        List<Interfaces> availableInterfaces = GetAvailableInterfaces(TempModel);
        // Only the newest script version receives override interfaces. The older versions get just
        // the selection and the available list.
        if (Script is ControlsInterfaceFeature scriptV3)
        {
            List<Interfaces> overrideInterfaces = GetOverrideInterfaces(TempModel);

            ExecuteReadWriteFunction(() => scriptV3.QueueOverrideUpdate(selectedInterface, availableInterfaces, overrideInterfaces, WriteNode), FeatureSet.ControlsInterfaceSelection.SelectedInterface);
        }
        else if ((scriptV2 = Script as ControlsInterfaceSelectionFeature) != null)
        {
            ExecuteReadWriteFunction(() => scriptV2.QueueInterfaceSelection(selectedInterface, availableInterfaces, WriteNode), FeatureSet.ControlsInterfaceSelection.SelectedInterface);
        }
        else if ((scriptV1 = Script as ControlsInterfaceFeature2) != null)
        {
            ExecuteReadWriteFunction(() => scriptV1.SetSelectedInterface(selectedInterface, availableInterfaces, WriteNode), FeatureSet.ControlsInterfaceSelection.SelectedInterface);
        }
    }

    /// <summary>
    /// Handle the reception of a feature that is directly connected to the feature for this handler.
    /// The main purpose of this function is to read the value of the linked feature in order
    /// to set its state.
    /// </summary>
    /// <param name="featureName">The name of the feature that was read.</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Only the selected-interface read is handled; other linked features are ignored.
        if (featureName != FeatureSet.ControlsInterfaceSelection.SelectedInterface)
        {
            return;
        }

        DataTable availableInterfaceData = Script.GetData(FeatureSet.ControlsInterfaceSelection.SelectedInterface);

        List<string> availableInterfaceList = new List<string>();
        foreach (DataRow row in availableInterfaceData.Rows)
        {
            // The device code in column 0 is cast to Interfaces and looked up with the indexer. A
            // code with no lookup entry throws KeyNotFoundException instead of being skipped.
            availableInterfaceList.Add(_interfacesLookup[(Interfaces)row[0]]);
        }

        if (!TempModel.SetSelectedInterfaces(availableInterfaceList))
        {
            // The read result is reported as failed when the view model rejects the list, for
            // example when it contains strings it does not know.
            SetActionResultStatus(false, Strings.RetrievingInterfaceFailed);
        }
    }

    /// <summary>
    /// Gets the <see cref="UsedMemoryBanks"/>.
    /// </summary>
    protected override List<ushort> UsedMemoryBanks()
    {
        // The direct cast throws InvalidCastException if Script does not derive from
        // ControlsInterfaceFeatureBase.
        ControlsInterfaceFeatureBase baseScript = (ControlsInterfaceFeatureBase)Script;

        if (!(baseScript is ControlsInterfaceFeature script))
        {
            return baseScript.UsedMemoryBanks();
        }

        // For the newest script, the memory banks depend on which interfaces the model lists, so
        // they can change after a read.
        List<Interfaces> availableInterfaces = GetAvailableInterfaces(Model);
        return script.BuildSupportedCodes(availableInterfaces);
    }

    /// <summary>
    /// Gets the first available interface, ignoring the backwards-compatible and hidden interfaces.
    /// </summary>
    /// <param name="availableInterface">The <see cref="Interfaces"/> available.</param>
    /// <param name="model">The <see cref="ControlsInterfaceSelectionViewModelData"/> to find the interface selected.</param>
    /// <returns>True if exactly one available interface remains; otherwise false.</returns>
    private bool TryGetSelectedInterfaceFromViewModel(out Interfaces availableInterface, ControlsInterfaceSelectionViewModelData model)
    {
        List<string> availableInterfaces = new List<string>(model.AvailableInterfaces.Parameters.Select(interfaceString => interfaceString.Value));

        // Remove old for backwards-compatibility
        availableInterfaces.Remove(_interfacesLookup[Interfaces.ControlsInterfaceSelection]);

        // Remove interfaces that should not be visible.
        availableInterfaces.Remove(_interfacesLookup[Interfaces.LumiStepNecklace]);

        if (availableInterfaces.Any())
        {
            // Single throws if the display string matches no entry in the lookup or matches more
            // than one. This relies on every value in _interfacesLookup being unique.
            availableInterface = _interfacesLookup.Where(x => x.Value == availableInterfaces[0]).Select(x => x.Key).Single();
        }
        else
        {
            availableInterface = Interfaces.Undefined;
        }

        // True only when exactly one interface remains. With two or more left, availableInterface
        // still gets the first one but the caller ignores it.
        return availableInterfaces.Count == 1;
    }

    private DataTable GetInterfaceData()
    {
        DataTable data = new DataTable();

        data.Columns.Add(FeatureSet.ControlsInterfaceSelection.SelectedInterface, typeof(string));

        // The text is read from the full view model in base.Model, not from the data class.
        data.Rows.Add(((ControlsInterfaceSelectionViewModel)base.Model).SelectedInterfaceText);

        return data;
    }

    private Interfaces GetSelectedInterfaceFromModel(ControlsInterfaceSelectionViewModelData model)
    {
        // Get GUI string value.
        IEnumerable<Interfaces> interfaces = _interfacesLookup.Where(x => x.Value == model.AvailableInterfaces.Parameters[model.SelectedInterface.Value].Value).Select(x => x.Key).ToArray();

        if (!interfaces.Any())
        {
            return Interfaces.Undefined;
        }
        else
        {
            // Single throws if two lookup entries share this display string.
            return interfaces.Single();
        }
    }

    private List<Interfaces> GetAvailableInterfaces(ControlsInterfaceSelectionViewModelData model)
    {
        List<Interfaces> parsedInterfaces = new List<Interfaces>();

        foreach (Parameter<string> interfaceString in model.AvailableInterfaces.Parameters)
        {
            // Matches on Parameter.Name, whereas the selected-interface lookups match on Value.
            // With no match, SingleOrDefault returns a default pair, so the enum's zero value is
            // added and the list keeps one entry per parameter.
            KeyValuePair<Interfaces, string> parsedInterface = _interfacesLookup.SingleOrDefault(x => x.Value == interfaceString.Name);

            Interfaces knownInterface = parsedInterface.Key;
            parsedInterfaces.Add(knownInterface);
        }

        return parsedInterfaces;
    }

    private List<Interfaces> GetOverrideInterfaces(ControlsInterfaceSelectionViewModelData model)
    {
        List<Interfaces> parsedInterfaces = new List<Interfaces>();

        foreach (Parameter<string> overrideInterface in model.OverrideInterfaces.Parameters)
        {
            // OverrideInterfacesEnabled is read as a parallel list to OverrideInterfaces: the
            // enabled flag for an override sits at that override's index.
            bool overrideInterfaceEnabled = model.OverrideInterfacesEnabled.Parameters[model.OverrideInterfaces.Parameters.FindIndex(x => x.Equals(overrideInterface))].Value;

            if (!overrideInterfaceEnabled)
            {
                continue;
            }

            // An unmatched name adds the enum's zero value, as in GetAvailableInterfaces.
            KeyValuePair<Interfaces, string> parsedInterface = _interfacesLookup.SingleOrDefault(x => x.Value == overrideInterface.Name);

            Interfaces knownInterface = parsedInterface.Key;
            parsedInterfaces.Add(knownInterface);
        }

        return parsedInterfaces;
    }

    private DataTable GetOverrideInterfaceData()
    {
        DataTable data = new DataTable();

        data.Columns.Add(FeatureSet.ControlsInterfaceSelection.OverrideInterfaces, typeof(string));

        // Only enabled overrides are saved, one row per name. An empty table means no overrides,
        // which clears all flags on load.
        foreach (Parameter<string> overrideInterface in Model.OverrideInterfaces.Parameters)
        {
            bool overrideInterfaceEnabled = Model.OverrideInterfacesEnabled.Parameters[Model.OverrideInterfaces.Parameters.FindIndex(x => x.Equals(overrideInterface))].Value;

            if (!overrideInterfaceEnabled)
            {
                continue;
            }

            data.Rows.Add(overrideInterface.Name);
        }

        return data;
    }

    private int GetSelectedInterfaceParameterIndex(ControlsInterfaceSelectionViewModelData tempModel, string selectedInterfaceLongName)
    {
        // Select the indexed item from available interfaces, since it won't always be in the correct order.
        // Will be -1 if not found.
        int selectedParameterIndex = -1;

        // The loop does not stop at a match, so if several parameters share the long name, the
        // last one found wins.
        foreach (Parameter<string> availableInterfacesParameter in tempModel.AvailableInterfaces.Parameters)
        {
            string longName = FeatureSet.GetLongNameByFeatureId(availableInterfacesParameter.Value);

            if (longName != null && longName.Equals(selectedInterfaceLongName))
            {
                selectedParameterIndex = tempModel.AvailableInterfaces.Parameters.FindIndex(x => x.Value.Equals(availableInterfacesParameter.Value));
            }
        }

        if (selectedParameterIndex == -1)
        {
            // Fallback for names stored as plain text rather than as a FeatureId: a
            // case-insensitive compare using the invariant culture, so "DTP" and "dtp" both match.
            selectedParameterIndex = tempModel.AvailableInterfaces.Parameters.FindIndex(x => x.Value.ToLower(System.Globalization.CultureInfo.InvariantCulture) == selectedInterfaceLongName.ToLower(System.Globalization.CultureInfo.InvariantCulture));
        }

        return selectedParameterIndex;
    }

    private ControlsInterfaceSelectionViewModelData LoadOverrideInterfaces(ControlsInterfaceSelectionViewModelData model, FeatureData data)
    {
        ControlsInterfaceSelectionViewModelData tempModel = model;

        if (!tempModel.HasOverrideFunctionality)
        {
            return tempModel;
        }

        // Note: The parsing of the device data must return strings that matches the strings in the ViewModel at all times; otherwise this will fail.
        if (data.ItemData.TryGetValue(FeatureSet.ControlsInterfaceSelection.OverrideInterfaces, out var overrideInterfaceData) == false)
        {
            string errorString = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, FeatureId);
            InvokeErrorMessage(errorString, null);
            return null;
        }

        List<string> overrideInterfaces = new List<string>();

        foreach (DataRow row in overrideInterfaceData.FeatureData.Rows)
        {
            string overrideInterface = row.Field<string>(FeatureSet.ControlsInterfaceSelection.OverrideInterfaces);
            overrideInterfaces.Add(overrideInterface);

            // The negated All means "any parameter Value equals this name". When
            // AvailableInterfaces is empty, every row fails this check and loading is rejected.
            bool overrideInterfaceFound = !tempModel.AvailableInterfaces.Parameters.All(p => p.Value != overrideInterface);
            if (overrideInterfaceFound == false)
            {
                string errorString = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, FeatureId);
                InvokeErrorMessage(errorString, null);
                return null;
            }
        }

        // Clear enabled overrides if no interfaces are overridden
        if (!(overrideInterfaces.Any() && tempModel.OverrideInterfacesEnabled.Parameters.Any() && tempModel.OverrideInterfaces.Parameters.Any()))
        {
            // No override interfaces were found so clear out any enabled parameter
            foreach (Parameter<bool> overrideInterface in tempModel.OverrideInterfacesEnabled.Parameters)
            {
                overrideInterface.Value = false;
            }
        }
        else
        {
            foreach (Parameter<bool> enabledParameter in tempModel.OverrideInterfacesEnabled.Parameters)
            {
                enabledParameter.Value = false;
            }

            foreach (string overrideInterface in overrideInterfaces)
            {
                // Override Interfaces Enabled model holds enabled states for all Override Interfaces.
                // Enable only override interfaces set in data.
                tempModel.OverrideInterfacesEnabled.Parameters[tempModel.OverrideInterfaces.Parameters.FindIndex(x => x.Name.Equals(overrideInterface))].Value = true;
            }
        }

        return tempModel;
    }
}
