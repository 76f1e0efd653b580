/*
 * Connects one feature to a plugin host. FeatureZenmetix returns the script, view model and data
 * handler for the feature id Zenmetix.FeatureId. The data handler wraps the view model it is
 * given. FeatureVersionConverter upgrades stored feature data from version 1 to version 2 by
 * rewriting the two dim-level items. It accepts only data at versions 1 or 2.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DeviceLayerInterface;
using NetworkLayout;
using CommLayer;
using Utility;
using static Utility.FeatureSet;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Scripts;
using FeatureGenerics.DataHandler;

namespace FeatureZenmetix
{
    public class FeatureZenmetix : IFeaturePlugin
    {
        public string FeatureId
        {
            get
            {
                return Zenmetix.FeatureId;
            }
        }
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case "ScriptZenmetix":
                    // Only "ScriptZenmetix" has a script; any other id yields null.
                    return new DimmerOutputConfiguration(commManager);

                default:
                    return null;
            }
        }
        /// <summary>
        /// Builds the view model with a null final argument, so this view model gets nothing from
        /// specialParametersObject.
        /// </summary>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The id and short name always come from Zenmetix, not from the passed featureId or
            // readableName.
            return new ZenmetixViewModel(Zenmetix.FeatureId, Zenmetix.ShortName, featureVersion, null);
        }
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {

        }
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new ZenmetixDataHandler(viewModel);
        }
    }
}

internal class FeatureVersionConverter : IFeatureConversion
{
    /// <summary>
    /// Only versions 1 and 2 are accepted, and 2 cannot go down to 1. For example, 1→2, 1→1 and 2→2
    /// give true, while 2→1, 0→anything and 3→anything give false.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion > 1 && targetVersion == 1)
            return false;
        if (data.FeatureVersion < 1)
            return false;
        return (data.FeatureVersion <= 2);
    }

    /// <summary>
    /// Only an upgrade from version 1 changes anything. Downgrades and same-version calls leave the
    /// data as it is, and warnings is never written.
    /// </summary>
    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        if (data.FeatureVersion < targetVersion)
        {
            if (data.FeatureVersion == 1 && targetVersion > 1)
                ConvertToVersion2(data);
        }
    }

    private static void ConvertToVersion2(FeatureData data)
    {
        FeatureItemData oldActiveItem;
        int activeDimLevel;
        FeatureItemData oldInactiveItem;
        int inactiveDimLevel;
        DataTable activeTable;
        FeatureItemData newActiveItem;
        DataTable inactiveTable;
        FeatureItemData newInactiveItem;
        data.FeatureVersion = 2;
        oldActiveItem = data.ItemData[Zenmetix.ActiveDimLevel];
        // Each old value must be a boxed double, because the cast throws otherwise. It is scaled
        // by 0.01 and rounded to an int, so 5040.0 becomes 50.4 and then 50.
        activeDimLevel = Convert.ToInt32(((double)(oldActiveItem.FeatureData.Rows[0][Zenmetix.ActiveDimLevel])) * 0.01);
        oldInactiveItem = data.ItemData[Zenmetix.InactiveDimLevel];
        inactiveDimLevel = Convert.ToInt32(((double)(oldInactiveItem.FeatureData.Rows[0][Zenmetix.InactiveDimLevel])) * 0.01);
        // Each new item holds a one-row, one-column int table whose table and column names equal
        // the item key, matching how the old value was read.
        activeTable = new DataTable(Zenmetix.ActiveDimLevel);
        activeTable.Columns.Add(Zenmetix.ActiveDimLevel, typeof(int));
        activeTable.Rows.Add(activeDimLevel);
        newActiveItem = new FeatureItemData();
        newActiveItem.ItemName = Zenmetix.ActiveDimLevel;
        newActiveItem.FeatureData = activeTable;
        inactiveTable = new DataTable(Zenmetix.InactiveDimLevel);
        inactiveTable.Columns.Add(Zenmetix.InactiveDimLevel, typeof(int));
        inactiveTable.Rows.Add(inactiveDimLevel);
        newInactiveItem = new FeatureItemData();
        newInactiveItem.ItemName = Zenmetix.InactiveDimLevel;
        newInactiveItem.FeatureData = inactiveTable;
        // The old entries are removed before the new ones are added under the same keys.
        data.ItemData.Remove(Zenmetix.ActiveDimLevel);
        data.ItemData.Remove(Zenmetix.InactiveDimLevel);
        data.ItemData.Add(newActiveItem.ItemName, newActiveItem);
        data.ItemData.Add(newInactiveItem.ItemName, newInactiveItem);
    }
}
