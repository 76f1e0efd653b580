using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureActiLume.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// This class defines the ActiLume Wireless mode
/// </summary>
internal class GeneralDataFeature : ActiLumeWirelessModeScript
{
    /// <summary>
    /// Retention time
    /// </summary>
    private const byte RETENTION_TIME = 13;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commManager"></param>
    public GeneralDataFeature(ICommunicationManager commManager) : base(commManager)
    {
        // Add Retention time to General Values table
        DataTable generalValuesTable = FeatureData[FeatureSet.ActiLumeWirelessMode.GeneralValues];
        // Added once per instance; DataColumnCollection.Add throws if a column with this name
        // already exists in the shared table.
        generalValuesTable.Columns.Add(FeatureSet.ActiLumeWirelessMode.RetentionTime, typeof(int));
    }

    /// <summary>
    /// Read general data of ActiLume in Wireless mode
    /// </summary>
    /// <param name="node">Node</param>
    internal override void ReadModeSettings(NetworkNode node)
    {
        // Uses the same segment and source values as WriteGeneralSettings, so a read returns what a
        // write stored. Replies are routed to HandleGeneralMessage.
        ReadMemoryBank((ushort)ConstantTable.arr(68), (byte)ConstantTable.arr(3), (byte)ConstantTable.arr(2), HandleGeneralMessage, node);
        base.ReadModeSettings(node);
    }

    /// <summary>
    /// Response of generic Read Data
    /// </summary>
    /// <param name="message">Message of read data</param>
    internal override void HandleGeneralMessage(CommunicationMessage message)
    {
        // Only replies whose address matches the source used in the read are handled here; all
        // others go to the base handler.
        if (message.Addr == ConstantTable.arr(3))
        {
            // Only the first data byte is kept, as RetentionTime.
            GeneralDataReadBuffer.RetentionTime = message.Data[ConstantTable.arr(0)];
        }
        else
        {
            base.HandleGeneralMessage(message);
        }
    }

    /// <summary>
    /// Set parameters of general data of ActiLume Wireless mode
    /// </summary>
    /// <param name="generalData">Data</param>
    /// <param name="node">Node that should be set</param>
    internal override void WriteGeneralSettings(ActiLumeWirelessModeGeneralData generalData, NetworkNode node)
    {
        int segmentId = ConstantTable.arr(68);
        int source = ConstantTable.arr(3);
        byte[] toBeWrittenData = new byte[ConstantTable.arr(2)];
        // The cast keeps only the low 8 bits, so a RetentionTime of 300 is written as 44.
        toBeWrittenData[ConstantTable.arr(0)] = (byte)generalData.RetentionTime;

        WriteMemoryBank((ushort)segmentId, (byte)source, toBeWrittenData, node);
        base.WriteGeneralSettings(generalData, node);
    }

    /// <summary>
    /// Display general data of ActiLume in Wireless mode
    /// </summary>
    /// <param name="actiLumeModeGeneralData">ActiLume mode data</param>
    internal override void AddGeneralValueRow(ActiLumeWirelessModeGeneralData actiLumeModeGeneralData)
    {
        DataRowCollection rows = FeatureData[FeatureSet.ActiLumeWirelessMode.GeneralValues].Rows;
        // Slots not assigned below stay null and get the column default or DBNull. The array must
        // not be longer than the table's column count, or Add throws.
        object[] rowValues = new object[ConstantTable.arr(10)];
        rowValues[ConstantTable.arr(0)] = actiLumeModeGeneralData.HoldTimer;
        rowValues[ConstantTable.arr(2)] = actiLumeModeGeneralData.ProlongTimer;
        rowValues[ConstantTable.arr(4)] = actiLumeModeGeneralData.LightStatus;
        rowValues[ConstantTable.arr(5)] = actiLumeModeGeneralData.BackgroundLevel;
        rowValues[ConstantTable.arr(8)] = actiLumeModeGeneralData.CalibratedSetpoint;
        // Values are placed by index, so only the index must match the column, not the order of
        // assignment.
        rowValues[ConstantTable.arr(7)] = actiLumeModeGeneralData.RetentionTime;
        rows.Add(rowValues);
    }
}
