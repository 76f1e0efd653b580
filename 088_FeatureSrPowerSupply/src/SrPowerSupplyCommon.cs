/*
 * Reads and writes the power supply bank 0x9F00 on a network node through the base feature's
 * memory-bank calls, which deliver read results to a callback. SrPowerSupplyScript reads the
 * single power-state byte at address 4 and records it as an enabled row, and writes it back
 * between an unlock and a lock of the bank. ScriptApi adds four boolean tables and, through queued
 * actions, reads the four option bytes from address 5 into them or writes caller bytes there.
 */
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class SrPowerSupplyScript : SrPowerSupplyFeature
{
    // Layout of the power supply bank: the bank and
    // addresses follow the SR bridge banks beside it (0x9C00-0x9E00, data from location 4); the sizes,
    // offsets and byte values follow the reads and writes below (one byte per option, written as
    // Convert.ToByte gives it: true = 1).
    protected const ushort MemoryBank = 0x9F00;
    protected const byte MemoryAddress = 0x04;
    protected const byte CurrentSelectMemoryAddress = 0x05;
    protected const byte DataSizeBoolean = 1;
    /// <summary>
    /// Used as the byte count of the option block read at address 5, one byte per table, so it
    /// covers offsets 0 to 3 below.
    /// </summary>
    protected const byte HeartBeatDataSize = 4;
    protected const int DataPowerState = 0;
    /// <summary>
    /// Offset 0 again, but into the address-5 response rather than the address-4 power-state
    /// response.
    /// </summary>
    protected const int DataAntennaControllerCurrentSelect = 0;
    protected const int DataPsuHeartbeatAutoDisable = 1;
    protected const int DataPsuHeartbeatState = 2;
    protected const int DataPsuLastGasp = 3;
    protected const byte MessageTrue = 1;
    protected const byte MessageFalse = 0;

    private readonly CommLayer.InterfaceProxy.CommunicationInterfaceProxy _commInterfaceProxy;

    public SrPowerSupplyScript(ICommunicationManager commManager) : base(commManager)
    {
        _commInterfaceProxy = new CommLayer.InterfaceProxy.CommunicationInterfaceProxy(commManager);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { MemoryBank };
    }

    protected override void UpdateSrPsuValues(NetworkLayout.NetworkNode node)
    {
        // Reads one byte at address 4; HandleMessage receives the reply.
        base.ReadMemoryBank(MemoryBank, MemoryAddress, DataSizeBoolean, HandleMessage, node);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        // Only a byte equal to 1 counts as enabled; 0, 2 or 255 all give false.
        var value = message.Data[DataPowerState];
        AddEnabledRow(value == MessageTrue);
    }

    protected override void ApplyEnabledState(bool enabled, NetworkLayout.NetworkNode node)
    {
        if (!enabled)
        {
            _commInterfaceProxy.EnablePowerSupply(node);
        }

        // Only 1 or 0 is ever written here, matching the equality test in HandleMessage.
        var value = enabled ? MessageTrue : MessageFalse;
        // The write is bracketed by an unlock and a relock, so the bank is locked again once the
        // value is stored.
        base.UnlockMemoryBank(MemoryBank, node);
        var values = new byte[DataSizeBoolean];
        values[DataPowerState] = value;
        base.WriteMemoryBank(MemoryBank, MemoryAddress, values, node);
        base.LockMemoryBank(MemoryBank, node);
    }
}

internal class ScriptApi : SrPowerSupplyScript
{
    public ScriptApi(ICommunicationManager commManager) : base(commManager)
    {
        // Each table is keyed and named by the same feature string and holds one boolean column,
        // filled by FeatureDataResponse.
        var currentSelectDataTable = new DataTable(FeatureSet.SrPowerSupply.SrPsuCurrentSelect);
        currentSelectDataTable.Columns.Add(FeatureSet.SrPowerSupply.SrPsuCurrentSelect, typeof(bool));

        FeatureData.Add(FeatureSet.SrPowerSupply.SrPsuCurrentSelect, currentSelectDataTable);

        var autoDisableDataTable = new DataTable(FeatureSet.SrPowerSupply.SrPsuAutoDisable);
        autoDisableDataTable.Columns.Add(FeatureSet.SrPowerSupply.SrPsuAutoDisable, typeof(bool));

        FeatureData.Add(FeatureSet.SrPowerSupply.SrPsuAutoDisable, autoDisableDataTable);

        var heartbeatDataTable = new DataTable(FeatureSet.SrPowerSupply.SrPsuHeartBeat);
        heartbeatDataTable.Columns.Add(FeatureSet.SrPowerSupply.SrPsuHeartBeat, typeof(bool));

        FeatureData.Add(FeatureSet.SrPowerSupply.SrPsuHeartBeat, heartbeatDataTable);

        var lastGaspDataTable = new DataTable(FeatureSet.SrPowerSupply.SrPsuLastGasp);
        lastGaspDataTable.Columns.Add(FeatureSet.SrPowerSupply.SrPsuLastGasp, typeof(bool));

        FeatureData.Add(FeatureSet.SrPowerSupply.SrPsuLastGasp, lastGaspDataTable);
    }

    internal void RequestValues(NetworkLayout.NetworkNode node)
    {
        // Clearing first leaves each table with only the row from the next response; without it,
        // rows from earlier reads would pile up.
        FeatureData[FeatureSet.SrPowerSupply.SrPsuCurrentSelect].Clear();
        FeatureData[FeatureSet.SrPowerSupply.SrPsuAutoDisable].Clear();
        FeatureData[FeatureSet.SrPowerSupply.SrPsuHeartBeat].Clear();
        FeatureData[FeatureSet.SrPowerSupply.SrPsuLastGasp].Clear();
        QueueAction(() => ReadFeatureData(node), FeatureSet.SrPowerSupply.Values, ReadWriteStatus.Read, node);
    }

    internal void SetValues(byte[] values, NetworkLayout.NetworkNode node)
    {
        // The bytes go out unchanged from address 5 onward, with no length check: {1, 0, 1, 0}
        // sets current select and heartbeat state and clears the other two.
        QueueAction(() => DoWriteFeatureValues(values, node), FeatureSet.SrPowerSupply.Values,
            ReadWriteStatus.Write, node);
    }

    private void ReadFeatureData(NetworkLayout.NetworkNode node)
    {
        base.ReadMemoryBank(MemoryBank, CurrentSelectMemoryAddress, HeartBeatDataSize,
            FeatureDataResponse, node);
    }

    private void DoWriteFeatureValues(byte[] values, NetworkLayout.NetworkNode node)
    {
        base.UnlockMemoryBank(MemoryBank, node);
        base.WriteMemoryBank(MemoryBank, CurrentSelectMemoryAddress, values, node);
        base.LockMemoryBank(MemoryBank, node);
    }

    private void FeatureDataResponse(CommunicationMessage message)
    {
        // Each offset maps to one table; as in HandleMessage, only a byte equal to 1 reads as
        // true.
        var currentSelect = message.Data[DataAntennaControllerCurrentSelect] == MessageTrue;
        var autoDisable = message.Data[DataPsuHeartbeatAutoDisable] == MessageTrue;
        var heartBeatState = message.Data[DataPsuHeartbeatState] == MessageTrue;
        var lastGasp = message.Data[DataPsuLastGasp] == MessageTrue;

        FeatureData[FeatureSet.SrPowerSupply.SrPsuCurrentSelect].Rows.Add(currentSelect);
        FeatureData[FeatureSet.SrPowerSupply.SrPsuAutoDisable].Rows.Add(autoDisable);
        FeatureData[FeatureSet.SrPowerSupply.SrPsuHeartBeat].Rows.Add(heartBeatState);
        FeatureData[FeatureSet.SrPowerSupply.SrPsuLastGasp].Rows.Add(lastGasp);
    }
}
