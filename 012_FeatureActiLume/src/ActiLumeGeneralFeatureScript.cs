using CommLayerInterface;
using FeatureActiLume;
using FeatureActiLume.Scripts;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;

class ActiLumeGeneralFeatureScript : FeatureScript
{
    private const ushort CONTROLS_CAPABILITIES_MB = 0x643C;
    private const byte CONTROL_FEATURES_CONFIGURATION_3 = 9;

    private const ushort CONTROLS_COMMAND_ENTRY_MB = 0x643D;

    private const byte SET_FEATURE_CMD = 1;
    private const byte HUNDRED_HOURS_BURN_IN_CMD_VALUE = 2;
    private const byte AREA_LIGHTING_CONTROL_SYSTEM_SETTINGS_CMD = 111;

    private const ushort FEATURE_MB = 0x643F;

    private const byte REGION = 0x04;
    private const byte APPLICATION_MODE = 0x05;
    private const byte CALIBRATED_SETPOINT = 0x06;
    private const byte IR_GROUP_ADDR = 0x09;
    private const byte SETPOINT_CORRECTION_FACTOR = 0x18;
    private const byte OCCUPANCY_MODE_OVERRIDE = 0x19;

    /// <summary>
    /// Holds partial values between the separate replies of one general read; it is replaced at the
    /// start of every read.
    /// </summary>
    private ActiLumeWirelessGeneralData _generalDataReadBuffer;

    /// <summary>
    /// This is the constructor the feature class.
    /// </summary>
    internal ActiLumeGeneralFeatureScript(CommLayer.ICommunicationManager commManager)
    : base(commManager)
    {
        // Column order here defines the indexes that AddGeneralDataRow writes into; changing one
        // requires changing the other.
        DataTable generalDataTable = new DataTable(FeatureSet.ActiLumeWirelessGeneral.Values);
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.Region, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.Mode, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.CalibratedSetpoint, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.IrChannel, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.SetpointCorrectionFactor, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.OccupancyModeOverride, typeof(int));
        FeatureData.Add(FeatureSet.ActiLumeWirelessGeneral.Values, generalDataTable);

        // The burn-in state gets its own table so it can be read and written independently of the
        // general values.
        DataTable burnInDataTable = new DataTable(FeatureSet.ActiLumeWirelessGeneral.BurnIn);
        burnInDataTable.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.BurnIn, typeof(bool));
        FeatureData.Add(FeatureSet.ActiLumeWirelessGeneral.BurnIn, burnInDataTable);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ConstantTable.arr(64) };
    }

    /// <summary>
    /// This method queues the read of the general parameters of the ActiLume wireless device.
    /// </summary>
    /// <param name="node">The node.</param>
    internal void QueueGeneralRead(NetworkNode node)
    {
        // Clearing before queuing means a consumer never sees the previous result while the new
        // read is pending; the table stays empty until the last reply arrives.
        FeatureData[FeatureSet.ActiLumeWirelessGeneral.Values].Clear();
        // A fresh buffer per read keeps values from an earlier read out of the new row, since
        // replies fill it one field at a time.
        _generalDataReadBuffer = new ActiLumeWirelessGeneralData();
        QueueAction(() => ReadGeneralBanks(node), FeatureSet.ActiLumeWirelessGeneral.Values, (ReadWriteStatus)ConstantTable.arr(4), node);
    }

    /// <summary>
    /// This method queues the read of the 'Burn-in' setting of the ActiLume wireless device.
    /// </summary>
    /// <param name="node">The node.</param>
    internal void QueueBurnInRead(NetworkNode node)
    {
        FeatureData[FeatureSet.ActiLumeWirelessGeneral.BurnIn].Clear();
        QueueAction(() => ReadBurnInBank(node), FeatureSet.ActiLumeWirelessGeneral.BurnIn, (ReadWriteStatus)ConstantTable.arr(4), node);
    }

    /// <summary>
    /// This method validates the general data and queues the write to the ActiLume wireless device.
    /// </summary>
    /// <param name="generalData">The data to be set in the device.</param>
    /// <param name="node">The node.</param>
    internal void ValidateAndQueueGeneralWrite(ActiLumeWirelessGeneralData generalData, NetworkNode node)
    {
        // Rejecting null here keeps the failure with the caller instead of inside the queued
        // action, where generalData is first dereferenced.
        if (generalData == null)
        {
            throw new ArgumentNullException(StringTable.Get(7745));
        }

        // Interval is checked only when the feature is enabled, so a disabled configuration may
        // carry any interval value.
        if (generalData.Enabled)
        {
            FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7773), generalData.Interval, ConstantTable.arr(2), ConstantTable.arr(33));
        }

        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7789), generalData.Retries, ConstantTable.arr(0), ConstantTable.arr(9));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7783), generalData.Priority, ConstantTable.arr(25), ConstantTable.arr(21));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7694), generalData.Level, ConstantTable.arr(0), ConstantTable.arr(4));

        // The table is cleared before the write is queued, so after a write it holds no data until
        // a new read fills it.
        FeatureData[FeatureSet.ActiLumeWirelessGeneral.Values].Clear();
        QueueAction(() => WriteGeneralBanks(generalData, node), FeatureSet.ActiLumeWirelessGeneral.Values, (ReadWriteStatus)ConstantTable.arr(8), node);
    }

    /// <summary>
    /// This method queues the write of the 'Burn-in' setting to the ActiLume wireless device.
    /// </summary>
    /// <param name="burnIn">if set to <c>true</c> [burn in].</param>
    /// <param name="node">The node.</param>
    internal void QueueBurnInWrite(bool burnIn, NetworkNode node)
    {
        FeatureData[FeatureSet.ActiLumeWirelessGeneral.BurnIn].Clear();
        QueueAction(() => WriteBurnInCommand(burnIn, node), FeatureSet.ActiLumeWirelessGeneral.BurnIn, (ReadWriteStatus)ConstantTable.arr(8), node);
    }

    /// <summary>
    /// This method populates the general data table with all the device configuration parameters.
    /// </summary>
    /// <param name="actiLumeWirelessGeneralData">The ActiLume wireless general data.</param>
    protected void AddGeneralDataRow(ActiLumeWirelessGeneralData actiLumeWirelessGeneralData)
    {
        DataRowCollection generalRowCollection = FeatureData[FeatureSet.ActiLumeWirelessGeneral.Values].Rows;
        // Values are placed by column index, so these indexes must match the column order the
        // table was built with.
        object[] rowValues = new object[ConstantTable.arr(10)];
        rowValues[ConstantTable.arr(0)] = actiLumeWirelessGeneralData.Channel;
        rowValues[ConstantTable.arr(2)] = actiLumeWirelessGeneralData.Interval;
        rowValues[ConstantTable.arr(4)] = actiLumeWirelessGeneralData.Timeout;
        rowValues[ConstantTable.arr(5)] = actiLumeWirelessGeneralData.Retries;
        rowValues[ConstantTable.arr(8)] = actiLumeWirelessGeneralData.Priority;
        rowValues[ConstantTable.arr(7)] = actiLumeWirelessGeneralData.Level;
        generalRowCollection.Add(rowValues);
    }

    /// <summary>
    /// This method populates the 'Burn-in' data table with the required data.
    /// </summary>
    /// <param name="burnIn">if set to <c>true</c> [burn in].</param>
    protected void AddBurnInRow(bool burnIn)
    {
        DataRowCollection generalRowCollection = FeatureData[FeatureSet.ActiLumeWirelessGeneral.BurnIn].Rows;
        object[] rowValues = new object[ConstantTable.arr(2)];
        rowValues[ConstantTable.arr(0)] = burnIn;
        generalRowCollection.Add(rowValues);
    }

    /// <summary>
    /// This method reads the memory bank locations specific to the "General" tab.
    /// </summary>
    /// <param name="node">The node.</param>
    protected void ReadGeneralBanks(NetworkNode node)
    {
        ushort memoryBank = (ushort)ConstantTable.arr(64);
        ReadMemoryBank(memoryBank, (byte)ConstantTable.arr(8), (byte)ConstantTable.arr(2), ParseGeneralMessage, node);
        // The read issued last must be the one whose reply completes the buffer, because
        // ParseGeneralMessage adds the table row only when that address arrives; reordering these
        // calls could publish a row with fields still at their defaults.
        ReadMemoryBank(memoryBank, (byte)ConstantTable.arr(7), (byte)ConstantTable.arr(2), ParseGeneralMessage, node);
        ReadMemoryBank(memoryBank, (byte)ConstantTable.arr(10), (byte)ConstantTable.arr(4), ParseGeneralMessage, node);
        ReadMemoryBank(memoryBank, (byte)ConstantTable.arr(12), (byte)ConstantTable.arr(2), ParseGeneralMessage, node);
        ReadMemoryBank(memoryBank, (byte)ConstantTable.arr(34), (byte)ConstantTable.arr(2), ParseGeneralMessage, node);
        ReadMemoryBank(memoryBank, (byte)ConstantTable.arr(35), (byte)ConstantTable.arr(2), ParseGeneralMessage, node);
    }

    /// <summary>
    /// This method reads the memory bank location specific to "Burn-in".
    /// </summary>
    /// <param name="node">The node.</param>
    protected void ReadBurnInBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.arr(74), (byte)ConstantTable.arr(12), (byte)ConstantTable.arr(2), ParseBurnInMessage, node);
    }

    /// <summary>
    /// This method writes the general data to the memory bank of the ActiLume wireless device.
    /// </summary>
    /// <param name="actiLumeWirelessGeneralData">The ActiLume wireless general data.</param>
    /// <param name="node">The node.</param>
    protected void WriteGeneralBanks(ActiLumeWirelessGeneralData actiLumeWirelessGeneralData, NetworkNode node)
    {
        ushort memoryBank = (ushort)ConstantTable.arr(64);
        // Writes go between an unlock and a lock of the same bank; keep any new writes inside this
        // pair.
        UnlockMemoryBank(memoryBank, node);

        byte[] intervalData = new byte[ConstantTable.arr(2)];
        // Each value is narrowed to a single byte, so only values that fit a byte are written
        // unchanged; the range checks above are the only guard.
        intervalData[ConstantTable.arr(0)] = (byte)actiLumeWirelessGeneralData.Interval;
        WriteMemoryBank(memoryBank, (byte)ConstantTable.arr(7), intervalData, node);

        byte[] retriesData = new byte[ConstantTable.arr(2)];
        retriesData[ConstantTable.arr(0)] = (byte)actiLumeWirelessGeneralData.Retries;
        WriteMemoryBank(memoryBank, (byte)ConstantTable.arr(12), retriesData, node);

        byte[] priorityData = new byte[ConstantTable.arr(2)];
        priorityData[ConstantTable.arr(0)] = (byte)actiLumeWirelessGeneralData.Priority;
        WriteMemoryBank(memoryBank, (byte)ConstantTable.arr(34), priorityData, node);

        byte[] levelData = new byte[ConstantTable.arr(2)];
        levelData[ConstantTable.arr(0)] = (byte)actiLumeWirelessGeneralData.Level;
        WriteMemoryBank(memoryBank, (byte)ConstantTable.arr(35), levelData, node);

        // The command entry is written after all setting values so the device acts on the complete
        // set.
        byte[] commandData = new byte[ConstantTable.arr(2)];
        commandData[ConstantTable.arr(0)] = (byte)ConstantTable.arr(2);
        WriteCommandEntry((ushort)ConstantTable.arr(67), (byte)ConstantTable.arr(50), commandData, node, ConstantTable.arr(2) != 0);

        LockMemoryBank(memoryBank, node);
    }

    /// <summary>
    /// This method writes the 'Burn-in' command to the ActiLume wireless device.
    /// </summary>
    /// <param name="burnIn">if set to <c>true</c> [burn in].</param>
    /// <param name="node">The node.</param>
    protected void WriteBurnInCommand(bool burnIn, NetworkNode node)
    {
        // Burn-in is sent as one of two command values chosen by the flag, not as the raw bool.
        byte burnInValue = (byte)(burnIn ? ConstantTable.arr(2) : ConstantTable.arr(0));
        byte[] commandData = new byte[ConstantTable.arr(4)];
        commandData[ConstantTable.arr(0)] = burnInValue;
        commandData[ConstantTable.arr(2)] = (byte)ConstantTable.arr(4);
        WriteCommandEntry((ushort)ConstantTable.arr(67), (byte)ConstantTable.arr(2), commandData, node, ConstantTable.arr(2) != 0);
    }

    /// <summary>
    /// This method stores the values read from the memory bank specific to "General" tab
    /// and populates the data table once the last value has been received.
    /// </summary>
    /// <param name="message">The message.</param>
    protected void ParseGeneralMessage(CommunicationMessage message)
    {
        byte addressCommandEntry = message.Addr;
        // Addresses are mapped by their offset from a base address, so consecutive registers fall
        // into consecutive cases; anything outside that run falls through to the explicit address
        // checks below.
        switch (addressCommandEntry - ConstantTable.arr(8))
        {
            case 0:
                _generalDataReadBuffer.Channel = message.Data[ConstantTable.arr(0)];
                return;
            case 1:
                _generalDataReadBuffer.Interval = message.Data[ConstantTable.arr(0)];
                return;
            case 2:
                // The first data byte is shifted and the second added, so the two bytes form one
                // value with the first byte as the high part.
                _generalDataReadBuffer.Timeout = (message.Data[ConstantTable.arr(0)] << ConstantTable.arr(11)) + message.Data[ConstantTable.arr(2)];
                return;
            // These offsets are read back but carry nothing this feature stores, so they are
            // consumed without touching the buffer.
            case 3:
            case 4:
                return;
            case 5:
                _generalDataReadBuffer.Retries = message.Data[ConstantTable.arr(0)];
                return;
            default:
                break;
        }

        if (addressCommandEntry == ConstantTable.arr(34))
        {
            _generalDataReadBuffer.Priority = message.Data[ConstantTable.arr(0)];
            return;
        }

        if (addressCommandEntry == ConstantTable.arr(35))
        {
            _generalDataReadBuffer.Level = message.Data[ConstantTable.arr(0)];
            // Only this reply adds a row, so a read whose last reply never arrives leaves the
            // Values table empty rather than half filled.
            AddGeneralDataRow(_generalDataReadBuffer);
        }
    }

    /// <summary>
    /// This method decides whether to update the feature table with the 'Burn-in' value as read from the device.
    /// </summary>
    /// <param name="message">The command entry.</param>
    protected void ParseBurnInMessage(CommunicationMessage message)
    {
        byte addressCommandEntry = message.Addr;
        // Replies for other addresses are ignored, so the BurnIn table stays empty unless this
        // address is answered.
        if (addressCommandEntry == ConstantTable.arr(12))
        {
            // Only the masked bits of the first data byte decide the state; any other bits in that
            // byte are ignored.
            bool burnIn = ((message.Data[ConstantTable.arr(0)] & ConstantTable.arr(8)) >> ConstantTable.arr(4)) == ConstantTable.arr(2);
            AddBurnInRow(burnIn);
        }
    }
}
