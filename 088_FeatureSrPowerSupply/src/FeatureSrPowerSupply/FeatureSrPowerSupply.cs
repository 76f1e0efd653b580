/*
 * Plugs the SR power supply feature into the feature framework and converts its saved data between
 * versions 1 and 2. The plugin picks a read or write script by script id. It builds a view model
 * from the feature set's fixed id and short name, and a data handler bound to that view model. The
 * conversion class uses ConversionPossible to decide whether a version change is allowed.
 * ConvertData then upgrades by adding four single-value boolean items, or downgrades by lowering
 * only the version number.
 */
using System.Collections.Generic;
using System.Data;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureSrPowerSupply
{
    public class FeatureSrPowerSupply: IFeaturePlugin
    {
        public string FeatureId => FeatureSet.SrPowerSupply.FeatureId;

        /// <summary>
        /// Any script id other than Read or Write yields null, so callers must be ready for no
        /// script.
        /// </summary>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == ScriptId.Read)
            {
                return new SrPowerSupplyScript(commManager);
            }

            if (scriptId == ScriptId.Write)
            {
                return new ScriptApi(commManager);
            }
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored: id and name always come from
            // FeatureSet.SrPowerSupply, and only featureVersion is taken from the caller.
            return new SrPowerSupplyViewModel(FeatureSet.SrPowerSupply.FeatureId, FeatureSet.SrPowerSupply.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            FeatureViewModelBinder.ApplyDeviceProperties(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast passes null to the handler when the view model is of another type,
            // instead of throwing.
            return new SrPowerSupplyDataHandler(viewModel as SrPowerSupplyViewModel);
        }
    }
}

internal class SrPowerSupplyConversion : IFeatureConversion
{
    /// <summary>
    /// Both the current and the target version must lie in 1 to 2, so 2 to 3 gives false. An
    /// upgrade or same-version request needs only this range check, while a downgrade to 1 must
    /// also pass the data check below.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        var currentVersion = data.FeatureVersion;
        var result = currentVersion >= 1 && currentVersion <= 2 &&
                     targetVersion >= 1 && targetVersion <= 2;

        if (currentVersion > targetVersion && targetVersion == 1)
        {
            // For 2 to 1 the result stays true only if the Enabled item exists and is false, or
            // none of the four version 2 items are present.
            result &= AddMissingConfigurationData(data);
        }

        return result;
    }

    /// <summary>
    /// No range check is made here, so ConversionPossible is expected to have returned true first.
    /// </summary>
    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        var currentVersion = data.FeatureVersion;
        if (currentVersion > targetVersion)
        {
            if (data.FeatureVersion > targetVersion)
            {
                RemoveRedundantConfigurationData(data, targetVersion);
            }
        }
        else
        {
            // Equal versions also take this branch. With version 2 this re-runs the upgrade, which
            // adds only absent items, so existing values are kept.
            AddMissingConfigurationData(data, targetVersion);
        }
    }

    private static bool AddMissingConfigurationData(FeatureData data)
    {
        // The Enabled value is read from the first row of its table and cast to bool, so that row
        // must hold a boolean.
        var result = data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.Enabled) &&
                     ((bool) data.ItemData[FeatureSet.SrPowerSupply.Enabled].FeatureData.Rows[0][FeatureSet.SrPowerSupply.Enabled] == false);

        // Also true when none of the four version 2 items exist, as in data that was never
        // upgraded.
        result |= data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuCurrentSelect) == false &&
                  data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuAutoDisable) == false &&
                  data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuHeartBeat) == false &&
                  data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuLastGasp) == false;

        return result;
    }

    private static void AddMissingConfigurationData(FeatureData data, int targetVersion)
    {
        // Only a target of 2 does work here, and a target of 1 leaves the data unchanged.
        if (targetVersion > 1)
        {
            ConvertVersionOneToVersionTwo(data);
        }
    }

    private static void RemoveRedundantConfigurationData(FeatureData data, int targetVersion)
    {
        // Only version 2 data is downgraded, and only to a target below 2.
        if (data.FeatureVersion != 2) return;

        if (targetVersion < 2)
        {
            RemoveRedundantConfigurationData(data);
        }
    }

    private static void ConvertVersionOneToVersionTwo(FeatureData data)
    {
        // Each add step skips an item that is already present, so data that holds some version 2
        // items keeps their values and gains only the rest.
        data.FeatureVersion = 2;

        AddMissingConfigurationCurrentSelect(data);
        AddMissingConfigurationAutoDisable(data);
        AddMissingConfigurationHeartBeat(data);
        AddMissingConfigurationLastGasp(data);
    }

    private static void RemoveRedundantConfigurationData(FeatureData data)
    {
        // The downgrade changes only the version number, and the four version 2 items stay in
        // ItemData.
        data.FeatureVersion = 1;
    }

    private static void AddMissingConfigurationCurrentSelect(FeatureData data)
    {
        if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuCurrentSelect) == false)
        {
            // Each added item is a one-row table named after the item, with one boolean column of
            // the same name set to false. HeartBeat, AutoDisable and LastGasp below use the same
            // shape.
            var table = new DataTable(FeatureSet.SrPowerSupply.SrPsuCurrentSelect);
            const int fieldCount = 1;
            table.Columns.Add(FeatureSet.SrPowerSupply.SrPsuCurrentSelect, typeof(bool));
            table.Rows.Add(new object[fieldCount] { false });
            var itemData = new FeatureItemData()
            {
                ItemName = FeatureSet.SrPowerSupply.SrPsuCurrentSelect,
                FeatureData = table
            };
            // The item is keyed by ItemName, so later ContainsKey checks for this item find it and
            // do not add it twice.
            data.ItemData.Add(itemData.ItemName, itemData);
        }
    }

    private static void AddMissingConfigurationHeartBeat(FeatureData data)
    {
        if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuHeartBeat) == false)
        {
            var table = new DataTable(FeatureSet.SrPowerSupply.SrPsuHeartBeat);
            const int fieldCount = 1;
            table.Columns.Add(FeatureSet.SrPowerSupply.SrPsuHeartBeat, typeof(bool));
            table.Rows.Add(new object[fieldCount] { false });
            var itemData = new FeatureItemData()
            {
                ItemName = FeatureSet.SrPowerSupply.SrPsuHeartBeat,
                FeatureData = table
            };
            data.ItemData.Add(itemData.ItemName, itemData);
        }
    }

    private static void AddMissingConfigurationAutoDisable(FeatureData data)
    {
        if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuAutoDisable) == false)
        {
            var table = new DataTable(FeatureSet.SrPowerSupply.SrPsuAutoDisable);
            const int fieldCount = 1;
            table.Columns.Add(FeatureSet.SrPowerSupply.SrPsuAutoDisable, typeof(bool));
            table.Rows.Add(new object[fieldCount] { false });
            var itemData = new FeatureItemData()
            {
                ItemName = FeatureSet.SrPowerSupply.SrPsuAutoDisable,
                FeatureData = table
            };
            data.ItemData.Add(itemData.ItemName, itemData);
        }
    }

    private static void AddMissingConfigurationLastGasp(FeatureData data)
    {
        if (data.ItemData.ContainsKey(FeatureSet.SrPowerSupply.SrPsuLastGasp) == false)
        {
            var table = new DataTable(FeatureSet.SrPowerSupply.SrPsuLastGasp);
            const int fieldCount = 1;
            table.Columns.Add(FeatureSet.SrPowerSupply.SrPsuLastGasp, typeof(bool));
            table.Rows.Add(new object[fieldCount] { false });
            var itemData = new FeatureItemData()
            {
                ItemName = FeatureSet.SrPowerSupply.SrPsuLastGasp,
                FeatureData = table
            };
            data.ItemData.Add(itemData.ItemName, itemData);
        }
    }
}
