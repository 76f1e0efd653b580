using System.Data;
using NetworkLayout;
using Utility;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using System.Threading;


/// <summary>
/// Denotes MTP Indoor enabled feature
/// </summary>
class EnabledFeature : ResistanceFeature
{
    /// <summary>
    /// Creates a new instance
    /// </summary>
    /// <param name="commManager">Communication manager</param>
    internal EnabledFeature(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        DataTable tempTable = new DataTable(FeatureSet.MtpIndoor.FeatureId);
        tempTable.Columns.Add(FeatureSet.MtpIndoor.Enabled, typeof(bool));
        // This table is separate from the resistance table, so reading or writing the flag never
        // clears resistance results.
        FeatureData.Add(FeatureSet.MtpIndoor.Enabled, tempTable);
    }

    /// <summary>
    /// Reads the MTP Indoor feature from the communcation manager.
    /// </summary>
    internal void ReadEnabled(NetworkLayout.NetworkNode node)
    {
        // Clear existing read.
        FeatureData[FeatureSet.MtpIndoor.Enabled].Rows.Clear();

        QueueAction(() => ReadEnabledMemory(node), FeatureSet.MtpIndoor.Enabled, (ReadWriteStatus)ConstantTable.tb(3), node);
    }

    /// <summary>
    /// Writes the MTP Indoor feature through the communcation manager.
    /// </summary>
    internal void WriteEnabled(bool enabled, NetworkLayout.NetworkNode node)
    {
        // Clear existing read.
        FeatureData[FeatureSet.MtpIndoor.Enabled].Rows.Clear();

        QueueAction(() => WriteEnabledMemory(enabled, node), FeatureSet.MtpIndoor.Enabled, (ReadWriteStatus)ConstantTable.tb(1), node);
    }

    /// <summary>
    /// Reads the MTP Indoor feature from the communcation manager.
    /// </summary>
    private void ReadEnabledMemory(NetworkLayout.NetworkNode node)
    {
        // Only the single flag byte at its own address is read. The resistance and beta fields are
        // not touched.
        ReadMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(35), (byte)ConstantTable.tb(0), GetEnabled, node);
    }

    /// <summary>
    /// Writes the MTP Indoor feature through the communcation manager.
    /// </summary>
    private void WriteEnabledMemory(bool enabled, NetworkLayout.NetworkNode node)
    {
        byte[] enabledByte = new byte[ConstantTable.tb(0)];
        // The flag byte is set from the same constant that GetEnabled compares against, so a
        // written flag reads back with the same value.
        enabledByte[ConstantTable.tb(2)] = (enabled == true) ? (byte)ConstantTable.tb(0) : (byte)ConstantTable.tb(2);

        // The write sits inside the same unlock and lock sequence used for the resistance fields.
        UnlockMemoryBank((ushort)ConstantTable.tb(31), node); // Unlock mode
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(35), enabledByte, node);
        LockMemoryBank((ushort)ConstantTable.tb(31), node); // Lock mode
    }

    #region CommMessages

    /// <summary>
    /// The completed read memory bank action.
    /// </summary>
    /// <remarks>Parsing input packet asynchronously. Modifying global feature table. No exceptions expected to be thrown.</remarks>
    private void GetEnabled(CommunicationMessage message)
    {
        // Any byte other than the enabled constant reads as false, including values the write path
        // never produces.
        bool enabled = (message.Data[ConstantTable.tb(2)] == ConstantTable.tb(0));
        object[] row = new object[ConstantTable.tb(0)];
        row[ConstantTable.tb(2)] = enabled;
        // One row is added for each reply, so a duplicate reply leaves two rows in the table.
        FeatureData[FeatureSet.MtpIndoor.Enabled].Rows.Add(row);
    }
    #endregion
}
