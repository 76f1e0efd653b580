/*
 * Moves two settings, a bool occupancy-sharing flag and a byte group-light-behavior value, between
 * saved FeatureData, the view model and the device script. SetFeatureData loads saved rows into a
 * validated clone of the model, and GetFeatureData turns the model into one single-row table per
 * setting. For the device, ReadConfiguration queues a read under the Values name.
 * HandleFeatureDataReceived then copies the script's tables into TempData once that name arrives.
 * WriteConfiguration packs the model into two bytes.
 */
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureOsGlb;
using NetworkLayout;
using Utility;

internal class OsGlbDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    private OsGlbViewModelData Data
    {
        get { return (OsGlbViewModelData)Model; }
    }

    private OsGlbViewModelData TempData
    {
        get { return (OsGlbViewModelData)TempModel; }
    }

    public OsGlbDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.OsGlb)
    {}

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (!IsFeatureDataValid(data))
        {
            string caption = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string message = null;
            InvokeErrorMessage(caption, message);
            return null;
        }

        // The clone is what gets filled and returned, so the live model stays untouched until the
        // caller adopts the result.
        OsGlbViewModelData clonedModel = (OsGlbViewModelData)Data.Clone();

        // When configuration loading is not allowed, the clone keeps the current values but is
        // still validated and returned.
        if (allowLoadingConfiguration)
        {
            // Events stay suspended until both values are set, and ResumeEvents comes only after
            // the second assignment.
            clonedModel.SuspendEvents();

            FeatureItemData occSharingEnabledData = data.ItemData[FeatureSet.OsGlb.OccupancySharingEnabled];
            // Only row 0 is read: an empty table throws, and the unboxing cast throws unless the
            // stored value is a boxed bool (byte below).
            clonedModel.OccupancySharingEnabled.Value =
                (bool)occSharingEnabledData.FeatureData.Rows[0][FeatureSet.OsGlb.OccupancySharingEnabled];


            FeatureItemData groupLightBehaviorData = data.ItemData[FeatureSet.OsGlb.GroupLightBehavior];
            clonedModel.GroupLightBehavior.Value =
                (byte)groupLightBehaviorData.FeatureData.Rows[0][FeatureSet.OsGlb.GroupLightBehavior];

            clonedModel.ResumeEvents();
        }

        clonedModel.Validate();
        return clonedModel;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The header is built before the validity check, so an invalid model still returns an
        // object carrying id and version but no items.
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Data.IsValid)
        {
            string caption = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string message = null;
            InvokeErrorMessage(caption, message);
            return data;
        }

        // Without allowSaving, the header-only object is returned.
        if (allowSaving)
        {
            DataTable occSharingEnabledDataTable = new DataTable(FeatureSet.OsGlb.OccupancySharingEnabled);
            occSharingEnabledDataTable.Columns.Add(FeatureSet.OsGlb.OccupancySharingEnabled, typeof(bool));

            occSharingEnabledDataTable.Rows.Add(Data.OccupancySharingEnabled.Value);

            FeatureItemData occSharingEnabledItemData = new FeatureItemData
            {
                ItemName = FeatureSet.OsGlb.OccupancySharingEnabled,
                FeatureData = occSharingEnabledDataTable
            };

            // ItemData is freshly created here, so each of the two keys is added exactly once.
            data.ItemData.Add(occSharingEnabledItemData.ItemName, occSharingEnabledItemData);


            DataTable groupLightBehaviorDataTable = new DataTable(FeatureSet.OsGlb.GroupLightBehavior);
            groupLightBehaviorDataTable.Columns.Add(FeatureSet.OsGlb.GroupLightBehavior, typeof(byte));

            groupLightBehaviorDataTable.Rows.Add(Data.GroupLightBehavior.Value);

            FeatureItemData groupLightBehaviorItemData = new FeatureItemData
            {
                ItemName = FeatureSet.OsGlb.GroupLightBehavior,
                FeatureData = groupLightBehaviorDataTable
            };

            data.ItemData.Add(groupLightBehaviorItemData.ItemName, groupLightBehaviorItemData);
        }

        return data;
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Only the Values name, the one read and write are queued under, is handled; other names
        // are ignored.
        if (featureName == FeatureSet.OsGlb.Values)
        {
            DataTable data = Script.GetData(FeatureSet.OsGlb.OccupancySharingEnabled);
            // Values land in TempData, not Model, so the model read by GetFeatureData and
            // WriteConfiguration is unchanged by a device read.
            TempData.OccupancySharingEnabled.Value = data.Rows[0]
                .Field<bool>(FeatureSet.OsGlb.OccupancySharingEnabled);

            data = Script.GetData(FeatureSet.OsGlb.GroupLightBehavior);
            TempData.GroupLightBehavior.Value = data.Rows[0]
                .Field<byte>(FeatureSet.OsGlb.GroupLightBehavior);
        }
    }

    public override void ReadConfiguration()
    {
        // The cast throws if the attached script is not an OsGlbFeature.
        OsGlbScriptBase script = (OsGlbFeature)Script;

        ExecuteReadWriteFunction(() => script.ReadNodeData(ReadNode), FeatureSet.OsGlb.Values);
    }

    public override void WriteConfiguration()
    {
        OsGlbScriptBase script = (OsGlbFeature)Script;

        // Layout: byte 0 is the flag as converted by Conversion.ToByte, byte 1 the behavior value
        // as is; e.g. behavior 3 is sent as data[1] = 3.
        byte[] data = new byte[2];
        data[0] = Conversion.ToByte(Data.OccupancySharingEnabled.Value);
        data[1] = Data.GroupLightBehavior.Value;

        ExecuteReadWriteFunction(() => script.WriteNodeData(data, WriteNode), FeatureSet.OsGlb.Values);
    }

    private static bool IsFeatureDataValid(FeatureData data)
    {
        // Both items must be present; a file holding only one of them is rejected as a whole.
        return data.ItemData.ContainsKey(FeatureSet.OsGlb.OccupancySharingEnabled) &&
               data.ItemData.ContainsKey(FeatureSet.OsGlb.GroupLightBehavior);
    }
}
