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
    /// Only versions 1 and 2 are accepted. Anything above 1 cannot go back to 1, so the only real
    /// conversion is 1 to 2; same-version requests pass.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion > 1 && targetVersion == 1)
            return false;
        if (data.FeatureVersion < 1)
            return false;
        return (data.FeatureVersion <= 2);
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // Only upward conversion changes the data. Equal or lower targets leave it untouched.
        if (data.FeatureVersion < targetVersion)
        {
            if (data.FeatureVersion == 1 && targetVersion > 1)
                ConvertToVersion2(data);
        }
    }

    private static void ConvertToVersion2(FeatureData data)
    {
        FeatureItemData featureData;
        int tmp;
        FeatureItemData featureData2;
        int tmp2;
        DataTable tabData;
        FeatureItemData tmpItemData;
        DataTable tabData2;
        FeatureItemData tmpItemData2;
        data.FeatureVersion = 2;
        featureData = data.ItemData[Zenmetix.ActiveDimLevel];
        // The cell must hold a boxed double, or the unboxing cast throws; Rows[0] needs at least
        // one row. Scaling by 0.01 then rounding to the nearest int (halves to even) turns e.g.
        // 5000.0 into 50.
        tmp = Convert.ToInt32(((double)(featureData.FeatureData.Rows[0][Zenmetix.ActiveDimLevel])) * 0.01);
        featureData2 = data.ItemData[Zenmetix.InactiveDimLevel];
        tmp2 = Convert.ToInt32(((double)(featureData2.FeatureData.Rows[0][Zenmetix.InactiveDimLevel])) * 0.01);
        // Each level gets a fresh single-row table with an int column named after the item,
        // matching the version 2 layout.
        tabData = new DataTable(Zenmetix.ActiveDimLevel);
        tabData.Columns.Add(Zenmetix.ActiveDimLevel, typeof(int));
        tabData.Rows.Add(tmp);
        tmpItemData = new FeatureItemData();
        tmpItemData.ItemName = Zenmetix.ActiveDimLevel;
        tmpItemData.FeatureData = tabData;
        tabData2 = new DataTable(Zenmetix.InactiveDimLevel);
        tabData2.Columns.Add(Zenmetix.InactiveDimLevel, typeof(int));
        tabData2.Rows.Add(tmp2);
        tmpItemData2 = new FeatureItemData();
        tmpItemData2.ItemName = Zenmetix.InactiveDimLevel;
        tmpItemData2.FeatureData = tabData2;
        // The old entries are removed before the new ones are added, so each item name stays
        // present exactly once.
        data.ItemData.Remove(Zenmetix.ActiveDimLevel);
        data.ItemData.Remove(Zenmetix.InactiveDimLevel);
        data.ItemData.Add(tmpItemData.ItemName, tmpItemData);
        data.ItemData.Add(tmpItemData2.ItemName, tmpItemData2);
    }
}
