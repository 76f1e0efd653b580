/*
 * Moves the owp feature's settings between the view model, saved FeatureData tables and the device
 * script. GetFeatureData builds the tables for saving, and SetFeatureData converts loaded data and
 * fills a cloned model through LoadFeatureV2 or LoadFeatureV3. Device reads and writes go through
 * ExecuteReadWriteFunction. Their results come back in HandleFeatureDataReceived, which copies
 * them into TempData. The _validateBeforeWriteAction flag links WriteConfiguration to that
 * callback, so a write can wait until the enabled features have been read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

using ConversionWrapper;

using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;

using FeatureOwp;

using Utility;

/// <summary>
/// Handles saving and reading of the data of the owp feature.
/// </summary>
internal class OwpDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Number of byte parts in a password; each part lives in its own model field, Password0 to
    /// Password3.
    /// </summary>
    private const int PasswordElementsCount = 4;

    /// <summary>
    /// Highest feature version that stores the on/off state as one Enabled bool; later versions
    /// store a list of enabled feature ids instead.
    /// </summary>
    private const int LastEnabledFlagFeatureVersion = 2;

    /// <summary>
    /// Stays null when the constructor gets no argument; it supplies the privilege flags passed to
    /// the script's write calls.
    /// </summary>
    private readonly PrivilegesData _privilegesData;

    /// <summary>
    /// Set by WriteConfiguration when it reads the enabled features before writing.
    /// HandleFeatureDataReceived clears it and then finishes the write instead of filling TempData.
    /// </summary>
    private bool _validateBeforeWriteAction;

    public OwpDataHandler(OwpViewModel model, PrivilegesData privilegesData = null) : base(model, FeatureSet.Owp)
    {
        _privilegesData = privilegesData;
    }

    /// <summary>
    /// Typed views of the base class's Model and TempModel; each cast throws if the model is of
    /// another type.
    /// </summary>
    private OwpViewModelData Data => (OwpViewModelData)Model;

    private OwpViewModelData TempData => (OwpViewModelData)TempModel;

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// When the model is invalid (an error is reported) or saving is not allowed, returns a
    /// FeatureData that holds only id, extension and version and no item tables.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureItemData itemData;
        var result = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Model.IsValid)
        {
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid,
                                             FeatureId);
            InvokeErrorMessage(errorMessage);
            return result;
        }

        if (!allowSaving)
        {
            return result;
        }

        // For versions above 2, each selected feature id becomes one row, except AloMin's; the
        // password table is added in every case.
        if (Model.FeatureVersion > LastEnabledFlagFeatureVersion)
        {
            var enabledFeaturesTable = new DataTable(FeatureSet.Owp.EnabledFeatures);
            enabledFeaturesTable.Columns.Add(FeatureSet.Owp.EnabledFeatures, typeof(string));
            foreach (var feature in Data.Features)
            {
                if (feature.Selected && (feature.FeatureId != FeatureSet.AloMin.FeatureId))
                {
                    enabledFeaturesTable.Rows.Add(feature.FeatureId);
                }
            }

            itemData = new FeatureItemData { ItemName = FeatureSet.Owp.EnabledFeatures, FeatureData = enabledFeaturesTable };
            result.ItemData.Add(itemData.ItemName, itemData);

            FillOwpPasswordItemData(result);
        }
        else
        {
            // Versions up to 2 store a single bool row, and the password table is added only when
            // that flag is true.
            var enabledTable = new DataTable(FeatureSet.Owp.Enabled);
            enabledTable.Columns.Add(FeatureSet.Owp.Enabled, typeof(bool));
            enabledTable.Rows.Add(Data.FeatureEnabled);
            itemData = new FeatureItemData { ItemName = FeatureSet.Owp.Enabled, FeatureData = enabledTable };
            result.ItemData.Add(itemData.ItemName, itemData);
            if (Data.FeatureEnabled)
            {
                FillOwpPasswordItemData(result);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns null after reporting an error when conversion or loading fails. All values are
    /// written into a clone, so Model itself is not changed here.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Loaded data is converted to the version of the current model.
        var drawFeatureVersion = Model.FeatureVersion;

        IFeatureConversion featureConversion = new OwpFeatureConverter();

        if (!featureConversion.ConversionPossible(data, drawFeatureVersion))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion));
            return null;
        }

        var errors = new List<string>();
        try
        {
            // Any exception thrown while converting is reported as invalid loaded data.
            featureConversion.ConvertData(data, drawFeatureVersion, errors);
        }
        catch (Exception)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId));
            return null;
        }

        var tempModel = (OwpViewModelData)Model.Clone();

        // The loader is chosen by data.FeatureVersion as it stands after ConvertData.
        if (data.FeatureVersion <= LastEnabledFlagFeatureVersion)
        {
            if (LoadFeatureV2(tempModel, data, allowLoadingEnabled, allowLoadingConfiguration) == false)
            {
                return null;
            }
        }
        else
        {
            if (LoadFeatureV3(tempModel, data, allowLoadingConfiguration) == false)
            {
                return null;
            }
        }

        // Validate runs before returning, so the returned model carries its validity state.
        tempModel.Validate();

        return tempModel;
    }

    public override void ReadEnabled()
    {
        // Clears the deferred-write flag so the coming result is handled as a plain read.
        _validateBeforeWriteAction = false;

        // Only an OwpScriptV1 reads the enabled flag; with any other script this does nothing.
        var script = Script as OwpScriptV1;

        if (script != null)
        {
            ExecuteReadWriteFunction(() => script.ReadEnabled(ReadNode), FeatureSet.Owp.Enabled);
        }
    }

    public override void ReadConfiguration()
    {
        // Only an OwpScriptV2 reads the list of enabled features, checked against Data.Features.
        var script = Script as OwpScriptV2;

        if (script != null)
        {
            ExecuteReadWriteFunction(() => script.ReadEnabledFeatures(ReadNode, Data.Features), FeatureSet.Owp.EnabledFeatures);
        }
    }

    public override void WriteEnabled()
    {
        // Sends the enabled flag with the configuration-write privilege; nothing happens for
        // scripts that are not OwpScriptV1.
        var script = Script as OwpScriptV1;

        if (script != null)
        {
            ExecuteReadWriteFunction(() => script.WriteEnabled(Model.FeatureEnabled, WriteNode, _privilegesData.AllowConfigurationWrite), FeatureSet.Owp.Enabled);
        }
    }

    public override void WriteConfiguration()
    {
        var concreteModel = (OwpViewModel)Model;

        // With an OwpScriptV1 and the feature enabled, the password is written first.
        if ((Script is OwpScriptV1) && concreteModel.FeatureEnabled)
        {
            UpdatePassword(concreteModel);
        }

        var script = Script as OwpScriptV2;

        if (script == null)
        {
            return;
        }

        // If the enabled state was not yet read, the password is incomplete and some feature is
        // selected, the device's features are read first. The write then happens in
        // HandleFeatureDataReceived instead of here.
        if (!concreteModel.EnabledIsRead && !IsEnabled(concreteModel) && concreteModel.Features.Any(f => f.Selected))
        {
            _validateBeforeWriteAction = true;
            ExecuteReadWriteFunction(() => script.ReadEnabledFeatures(ReadNode, concreteModel.Features), FeatureSet.Owp.EnabledFeatures);
            return;
        }

        UpdateTempData(concreteModel);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        var data = Script.GetData(featureName);

        // Deferred-write path: only an EnabledFeatures result goes on to the write, and any other
        // feature name is dropped with the flag already cleared.
        if (_validateBeforeWriteAction)
        {
            _validateBeforeWriteAction = false;

            if (featureName == FeatureSet.Owp.EnabledFeatures)
            {
                var enabledFeatures = new List<string>();
                for (var valueIndex = 0; valueIndex < data.Rows.Count; valueIndex++)
                {
                    // Each cell holds a List<string>, not a single id, and the lists of all rows
                    // are joined into one.
                    enabledFeatures.AddRange((List<string>)data.Rows[valueIndex][FeatureSet.Owp.EnabledFeatures]);
                }

                // The driver counts as enabled when at least one id came back; UpdateEnabled
                // records this only if the read succeeded.
                UpdateEnabled(enabledFeatures.Any());

                Data.Validate();

                UpdateTempData(Data);
            }

            return;
        }

        if (featureName == FeatureSet.Owp.Enabled)
        {
            // Only the first row is read.
            var value = (bool)data.Rows[0][FeatureSet.Owp.Enabled];
            TempData.FeatureEnabled = value;
            UpdateEnabled(value);
        }
        else if (featureName == FeatureSet.Owp.EnabledFeatures)
        {
            var features = new List<string>();
            for (var valueIndex = 0; valueIndex < data.Rows.Count; valueIndex++)
            {
                features.AddRange((List<string>)data.Rows[valueIndex][FeatureSet.Owp.EnabledFeatures]);
            }

            TempData.SetEnabledFeatures(features, true);

            UpdateEnabled(features.Any());
        }
        else if (featureName == FeatureSet.Owp.Password)
        {
            // The first four bytes become decimal text, so bytes {1, 2, 3, 4} give "1", "2", "3",
            // "4".
            var valueArray = (byte[])data.Rows[0][FeatureSet.Owp.Password];

            TempData.Password0.Value = valueArray[0].ToString(CultureInfo.InvariantCulture);
            TempData.Password1.Value = valueArray[1].ToString(CultureInfo.InvariantCulture);
            TempData.Password2.Value = valueArray[2].ToString(CultureInfo.InvariantCulture);
            TempData.Password3.Value = valueArray[3].ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// True only when all four parts are non-empty, so "12", "", "3", "4" gives false.
    /// </summary>
    private static bool IsEnabled(OwpViewModelData model)
    {
        return !string.IsNullOrEmpty(model.Password0.Value) && !string.IsNullOrEmpty(model.Password1.Value) && !string.IsNullOrEmpty(model.Password2.Value) && !string.IsNullOrEmpty(model.Password3.Value);
    }

    /// <summary>
    /// Returns true as soon as any one part differs from the empty string; the Verify fields are
    /// not looked at.
    /// </summary>
    private static bool BothPasswordsMatch(OwpViewModelData model)
    {
        if ((model.Password0.Value != string.Empty) || (model.Password1.Value != string.Empty) || (model.Password2.Value != string.Empty) || (model.Password3.Value != string.Empty))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Compares the trimmed, lower-cased id against the endings of two script id strings.
    /// </summary>
    private static bool IsConfigurableFeature(OwpFeature feature)
    {
        return feature.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(13833))
               || feature.FeatureId.Trim().ToLower().EndsWith(ScriptIdStrings.po(13828));
    }

    private void UpdateTempData(OwpViewModelData concreteModel)
    {
        // Nothing is written while Data is invalid.
        if (!Data.IsValid)
        {
            return;
        }

        // This is a direct cast, not "as": a null Script returns below, and a script of another
        // type throws here.
        var script = (OwpScriptV2)Script;

        if (script == null)
        {
            return;
        }

        // The password is written only when a feature is selected, the password is complete or the
        // driver is not enabled, and at least one part is set. Otherwise EnabledIsRead is reset,
        // so the next WriteConfiguration reads the device again first.
        if (Data.Features.Any(f => f.Selected) && (IsEnabled(Data) || !Data.IsEnabledInDriver))
        {
            if (BothPasswordsMatch(concreteModel))
            {
                UpdatePassword(Data);
            }
        }
        else
        {
            Data.EnabledIsRead = false;
        }

        // The feature list is written in every case. The multi-channel list is added when any
        // feature, selected or not, is configurable.
        ExecuteReadWriteFunction(() => script.WriteEnabledFeatures(Data.Features, WriteNode), FeatureSet.Owp.EnabledFeatures);

        if (Data.Features.Any(IsConfigurableFeature))
        {
            ExecuteReadWriteFunction(() => script.WriteMultiChannelEnabledFeatures(Data.Features, WriteNode), FeatureSet.Owp.EnabledFeatures);
        }
    }

    private void UpdatePassword(OwpViewModelData viewModel)
    {
        // Empty parts become 0, and byte.Parse throws on text that is not a number from 0 to 255.
        // For example "7", "", "255", "0" gives {7, 0, 255, 0}.
        var password = new byte[PasswordElementsCount];
        password[0] = (byte)(string.IsNullOrEmpty(viewModel.Password0.Value) ? 0 : byte.Parse(viewModel.Password0.Value));
        password[1] = (byte)(string.IsNullOrEmpty(viewModel.Password1.Value) ? 0 : byte.Parse(viewModel.Password1.Value));
        password[2] = (byte)(string.IsNullOrEmpty(viewModel.Password2.Value) ? 0 : byte.Parse(viewModel.Password2.Value));
        password[3] = (byte)(string.IsNullOrEmpty(viewModel.Password3.Value) ? 0 : byte.Parse(viewModel.Password3.Value));

        // The password is sent with the enabled-write privilege.
        ExecuteReadWriteFunction(() => ((OwpScript)Script).WritePassword(password, WriteNode, _privilegesData.AllowEnabledWrite), FeatureSet.Owp.Password);
    }

    private void FillOwpPasswordItemData(FeatureData data)
    {
        var table = new DataTable(FeatureSet.Owp.Password);
        table.Columns.Add(FeatureSet.Owp.Password, typeof(string));

        // When all four parts are empty, the saved table holds one empty-string row.
        if (Data.Password0.Value.Equals(string.Empty) && Data.Password1.Value.Equals(string.Empty)
                                                      && Data.Password2.Value.Equals(string.Empty) && Data.Password3.Value.Equals(string.Empty))
        {
            table.Rows.Add(string.Empty);
        }
        else
        {
            // This branch needs every part to be numeric: byte.Parse throws on an empty part. The
            // four bytes are stored as the string that ConversionDllWrapper.Convert returns.
            var passwordBytes = new byte[PasswordElementsCount];
            passwordBytes[0] = byte.Parse(Data.Password0.Value);
            passwordBytes[1] = byte.Parse(Data.Password1.Value);
            passwordBytes[2] = byte.Parse(Data.Password2.Value);
            passwordBytes[3] = byte.Parse(Data.Password3.Value);

            table.Rows.Add(ConversionDllWrapper.Convert(passwordBytes));
        }

        var itemData = new FeatureItemData { ItemName = FeatureSet.Owp.Password, FeatureData = table };

        data.ItemData.Add(itemData.ItemName, itemData);
    }

    private void UpdateEnabled(bool isEnabled)
    {
        // The driver state is recorded only when the last read or write succeeded. Setting
        // EnabledIsRead stops WriteConfiguration from reading again before the next write.
        if (ReadWriteResult)
        {
            TempData.IsEnabledInDriver = isEnabled;
            TempData.EnabledIsRead = true;
        }
    }

    private bool LoadFeatureV2(OwpViewModelData tempModel, FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Version 2 data must have an Enabled item, or loading fails.
        if (!data.ItemData.ContainsKey(FeatureSet.Owp.Enabled))
        {
            var message = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(message);
            return false;
        }

        if (allowLoadingEnabled)
        {
            // Loading the flag clears all password and verify parts, so the clone starts empty
            // before any password is restored.
            var item = data.ItemData[FeatureSet.Owp.Enabled];

            tempModel.FeatureEnabled = (bool)item.FeatureData.Rows[0][FeatureSet.Owp.Enabled];

            tempModel.Password0.Value = string.Empty;
            tempModel.Password1.Value = string.Empty;
            tempModel.Password2.Value = string.Empty;
            tempModel.Password3.Value = string.Empty;
            tempModel.Verify0.Value = string.Empty;
            tempModel.Verify1.Value = string.Empty;
            tempModel.Verify2.Value = string.Empty;
            tempModel.Verify3.Value = string.Empty;
        }

        // The flag checked here is either the one just loaded or the one the clone already had. A
        // Password item is then required, and its decoded values go into both the password and the
        // verify fields.
        if (allowLoadingConfiguration && tempModel.FeatureEnabled)
        {
            if (data.ItemData.ContainsKey(FeatureSet.Owp.Password) == false)
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
                return false;
            }

            var item = data.ItemData[FeatureSet.Owp.Password];

            var values = ConversionDllWrapper.DeConvert((string)item.FeatureData.Rows[0][FeatureSet.Owp.Password]);

            // Decoded values {10, 20, 30, 40} give "10" to "40" in Password0-3 and in Verify0-3.
            tempModel.Password0.Value = values[0].ToString(CultureInfo.InvariantCulture);
            tempModel.Password1.Value = values[1].ToString(CultureInfo.InvariantCulture);
            tempModel.Password2.Value = values[2].ToString(CultureInfo.InvariantCulture);
            tempModel.Password3.Value = values[3].ToString(CultureInfo.InvariantCulture);

            tempModel.Verify0.Value = values[0].ToString(CultureInfo.InvariantCulture);
            tempModel.Verify1.Value = values[1].ToString(CultureInfo.InvariantCulture);
            tempModel.Verify2.Value = values[2].ToString(CultureInfo.InvariantCulture);
            tempModel.Verify3.Value = values[3].ToString(CultureInfo.InvariantCulture);
        }

        return true;
    }

    private bool LoadFeatureV3(OwpViewModelData tempModel, FeatureData data, bool allowLoadingConfiguration)
    {
        // Nothing is loaded unless configuration loading is allowed and the model has at least one
        // feature; the method then still returns true.
        if (allowLoadingConfiguration && tempModel.Features.Any())
        {
            if (data.ItemData.ContainsKey(FeatureSet.Owp.Password) == false)
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
                return false;
            }

            var item = data.ItemData[FeatureSet.Owp.EnabledFeatures];

            // Each row of the EnabledFeatures table gives one feature id as a string.
            var features = item.FeatureData.Rows.Cast<DataRow>().Select(row => row.Field<string>(FeatureSet.Owp.EnabledFeatures)).ToList();

            tempModel.SetEnabledFeatures(features, false);
            item = data.ItemData[FeatureSet.Owp.Password];

            var valueString = (string)item.FeatureData.Rows[0][FeatureSet.Owp.Password];

            // An empty stored string clears all eight fields. Any other string is decoded into the
            // four values, which are copied into both the password and the verify fields.
            if (valueString == string.Empty)
            {
                tempModel.Password0.Value = string.Empty;
                tempModel.Password1.Value = string.Empty;
                tempModel.Password2.Value = string.Empty;
                tempModel.Password3.Value = string.Empty;
                tempModel.Verify0.Value = string.Empty;
                tempModel.Verify1.Value = string.Empty;
                tempModel.Verify2.Value = string.Empty;
                tempModel.Verify3.Value = string.Empty;
            }
            else
            {
                var values = ConversionDllWrapper.DeConvert(valueString);

                tempModel.Password0.Value = values[0].ToString(CultureInfo.InvariantCulture);
                tempModel.Password1.Value = values[1].ToString(CultureInfo.InvariantCulture);
                tempModel.Password2.Value = values[2].ToString(CultureInfo.InvariantCulture);
                tempModel.Password3.Value = values[3].ToString(CultureInfo.InvariantCulture);

                tempModel.Verify0.Value = values[0].ToString(CultureInfo.InvariantCulture);
                tempModel.Verify1.Value = values[1].ToString(CultureInfo.InvariantCulture);
                tempModel.Verify2.Value = values[2].ToString(CultureInfo.InvariantCulture);
                tempModel.Verify3.Value = values[3].ToString(CultureInfo.InvariantCulture);
            }
        }

        return true;
    }
}
