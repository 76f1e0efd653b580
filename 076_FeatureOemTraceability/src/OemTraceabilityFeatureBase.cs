/*
 * Keeps OEM traceability values for network nodes in five single-column tables held in
 * FeatureData. Each Sync method empties its table and hands a read to QueueAction, and each Set
 * method hands over a write. Both tag the action with the table's key, a Read or Write status and
 * the node. Subclasses supply BankIndex and the reads and writes for GTIN, identification number
 * and format identifier, plus the additional-info write. The additional-info read is done here
 * through ReadMemoryBank, whose callback appends the returned data as a row.
 */
using System;
using System.Data;
using FeatureGenerics.Scripts;
using CommLayer;
using NetworkLayout;
using Utility;

abstract class OemTraceabilityFeatureBase : FeatureScript
{
    /// <summary>
    /// Memory bank passed to ReadMemoryBank by ReadAdditionalInfo, the only user of this constant
    /// in this class.
    /// </summary>
    protected const ushort FEATURE_MB = 0x0100;
    /// <summary>
    /// Start address of the additional info inside that bank, used together with the subclass's
    /// BankIndex.
    /// </summary>
    protected const byte ADD_INFO_START_ADDR = 19;

    //need to be implemented in the child class
    protected abstract byte BankIndex { get; }

    protected OemTraceabilityFeatureBase(ICommunicationManager commManager): base(commManager)
    {
        // Each table, its only column and its FeatureData entry share one key, so one constant
        // finds both the table and its value column.
        DataTable formatTable = new DataTable(FeatureSet.OemTraceability.FormatIdentifier);
        DataTable idTable = new DataTable(FeatureSet.OemTraceability.OemIdentificationNumber);
        DataTable addInfoTable = new DataTable(FeatureSet.OemTraceability.AdditionalInfo);
        DataTable gtinTable = new DataTable(FeatureSet.OemTraceability.OemGtin);
        DataTable uidTable = new DataTable(FeatureSet.OemTraceability.UseDeviceUid);

        // Column types fix what rows may hold: UInt16 for the format identifier, strings for ID
        // and GTIN, a byte array for additional info, and bool for the device UID flag.
        formatTable.Columns.Add(FeatureSet.OemTraceability.FormatIdentifier, typeof(UInt16));
        idTable.Columns.Add(FeatureSet.OemTraceability.OemIdentificationNumber, typeof(string));
        addInfoTable.Columns.Add(FeatureSet.OemTraceability.AdditionalInfo, typeof(byte[]));
        gtinTable.Columns.Add(FeatureSet.OemTraceability.OemGtin, typeof(string));
        uidTable.Columns.Add(FeatureSet.OemTraceability.UseDeviceUid, typeof(bool));

        FeatureData.Add(FeatureSet.OemTraceability.FormatIdentifier, formatTable);
        FeatureData.Add(FeatureSet.OemTraceability.OemGtin, gtinTable);
        FeatureData.Add(FeatureSet.OemTraceability.OemIdentificationNumber, idTable);
        FeatureData.Add(FeatureSet.OemTraceability.UseDeviceUid, uidTable);
        FeatureData.Add(FeatureSet.OemTraceability.AdditionalInfo, addInfoTable);
    }

    internal void SyncGtin(NetworkNode node)
    {
        // Clearing first means the table holds no rows until the queued read adds one, so a stale
        // value is not left in place.
        FeatureData[FeatureSet.OemTraceability.OemGtin].Clear();
        QueueAction(() =>
        {
            // The lambda captures node, so the read targets the node given to this call.
            ReadGtin(node);
        }, FeatureSet.OemTraceability.OemGtin, CommLayerInterface.ReadWriteStatus.Read, node);
    }
    //need to be implemented in the child class
    protected abstract void ReadGtin(NetworkNode node);

    internal void SetGtin(string value, NetworkNode node)
    {
        // Set does not clear or refresh the table, so the table keeps its last read value until a
        // Sync is run again.
        QueueAction(() =>
        {
            WriteGtin(value, node);
        }, FeatureSet.OemTraceability.OemGtin, CommLayerInterface.ReadWriteStatus.Write, node);
    }
    //need to be implemented in the child class
    protected abstract void WriteGtin(string value, NetworkNode node);

    internal void SyncIdentificationNumber(NetworkNode node)
    {
        FeatureData[FeatureSet.OemTraceability.OemIdentificationNumber].Clear();
        QueueAction(() =>
        {
            ReadIdentificationNumber(node);
        }, FeatureSet.OemTraceability.OemIdentificationNumber, CommLayerInterface.ReadWriteStatus.Read, node);
    }
    //need to be implemented in the child class
    protected abstract void ReadIdentificationNumber(NetworkNode node);

    internal void SetIdentificationNumber(string value, NetworkNode node)
    {
        QueueAction(() =>
        {
            WriteIdentificationNumber(value, node);
        }, FeatureSet.OemTraceability.OemIdentificationNumber, CommLayerInterface.ReadWriteStatus.Write, node);
    }
    //need to be implemented in the child class
    protected abstract void WriteIdentificationNumber(string value, NetworkNode node);

    internal void SyncFormatIdentifier(NetworkNode node)
    {
        FeatureData[FeatureSet.OemTraceability.FormatIdentifier].Clear();
        QueueAction(() =>
        {
            ReadFormatIdentifier(node);
        }, FeatureSet.OemTraceability.FormatIdentifier, CommLayerInterface.ReadWriteStatus.Read, node);
    }
    //need to be implemented in the child class
    protected abstract void ReadFormatIdentifier(NetworkNode node);

    internal void SetFormatIdentifier(ushort value, NetworkNode node)
    {
        QueueAction(() =>
        {
            WriteFormatIdentifier(value, node);

        }, FeatureSet.OemTraceability.FormatIdentifier, CommLayerInterface.ReadWriteStatus.Write, node);
    }
    //need to be implemented in the child class
    protected abstract void WriteFormatIdentifier(ushort value, NetworkNode node);

    internal void SyncAdditionalInfo(NetworkNode node)
    {
        FeatureData[FeatureSet.OemTraceability.AdditionalInfo].Clear();
        QueueAction(() =>
        {
            ReadAdditionalInfo(node);
        }, FeatureSet.OemTraceability.AdditionalInfo, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    protected void ReadAdditionalInfo(NetworkNode node)
    {
        // The subclass chooses which bank index is read, while bank and start address stay fixed
        // here; each returned message goes to AppendAdditionalInfoRow.
        ReadMemoryBank(FEATURE_MB, ADD_INFO_START_ADDR, BankIndex, AppendAdditionalInfoRow, node);
    }

    protected void AppendAdditionalInfoRow(CommLayerInterface.CommunicationMessage message)
    {
        // A byte[] is not an object[], so Rows.Add takes it as one value, and the whole payload
        // fills the single byte[] column of one new row.
        FeatureData[FeatureSet.OemTraceability.AdditionalInfo].Rows.Add(message.Data);
    }

    internal void SetAdditionalInfo(byte[] value, NetworkNode node)
    {
        // Unlike the read, the additional-info write is left entirely to the subclass.
        QueueAction(() =>
        {
            WriteAdditionalInfo(value, node);

        }, FeatureSet.OemTraceability.AdditionalInfo, CommLayerInterface.ReadWriteStatus.Write, node);
    }
    //need to be implemented in the child class
    protected abstract void WriteAdditionalInfo(byte[] value, NetworkNode node);
}
