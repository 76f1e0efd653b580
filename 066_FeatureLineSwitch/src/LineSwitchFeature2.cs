/*
 * Stores three line-switch level-two settings (an enabled flag, a delay time and a value) in the
 * base FeatureData tables and moves them to and from a node's memory bank. Refresh methods empty a
 * table, then queue a read whose response callback adds one row. Set methods queue an unlock,
 * write and lock of the line-switch bank. Reads are queued with MustRetry and writes with
 * MustComplete. Two-byte fields carry 7 bits per byte, high part first, so only 0 to 16383 survive
 * a round trip.
 */
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Data;
using Utility;

class LineSwitchFeature2 : FadeLineSwitch
{
    internal LineSwitchFeature2(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        #region enabled

        DataTable dtLevelTwoEnabled = new DataTable(Utility.FeatureSet.LineSwitch.LevelTwoEnabled);
        dtLevelTwoEnabled.Columns.Add(Utility.FeatureSet.LineSwitch.LevelTwoEnabled, typeof(bool));

        #endregion

        #region second delay time

        DataTable dtLevelTwoDelayTime = new DataTable(Utility.FeatureSet.LineSwitch.LevelTwoDelayTime);
        dtLevelTwoDelayTime.Columns.Add(Utility.FeatureSet.LineSwitch.LevelTwoDelayTime, typeof(int));

        #endregion

        #region second value

        DataTable dtLevelTwoValue = new DataTable(Utility.FeatureSet.LineSwitch.LevelTwoValue);
        dtLevelTwoValue.Columns.Add(Utility.FeatureSet.LineSwitch.LevelTwoValue, typeof(int));
        #endregion

        // Refresh, Set and response methods all look tables up by these same keys, so a key and
        // its table must stay paired.
        base.FeatureData.Add(Utility.FeatureSet.LineSwitch.LevelTwoEnabled, dtLevelTwoEnabled);
        base.FeatureData.Add(Utility.FeatureSet.LineSwitch.LevelTwoDelayTime, dtLevelTwoDelayTime);
        base.FeatureData.Add(Utility.FeatureSet.LineSwitch.LevelTwoValue, dtLevelTwoValue);

    }

    #region retieveData

    internal void RefreshEnabledState(NetworkNode node)
    {
        // The table stays empty from here until the queued read's response adds its row, so
        // callers see no value while the read is pending.
        FeatureData[FeatureSet.LineSwitch.LevelTwoEnabled].Clear();
        QueueAction(() => { ReadLineSwitchLevelTwoEnabled(node); }, 
        FeatureSet.LineSwitch.LevelTwoEnabled, ReadWriteStatus.MustRetry, node);
    }

    internal void RefreshDelayTime(NetworkNode node)
    {
        FeatureData[FeatureSet.LineSwitch.LevelTwoDelayTime].Clear();
        QueueAction(() => { ReadLineSwitchLevelTwoDelayTime(node); }, 
        FeatureSet.LineSwitch.LevelTwoDelayTime, ReadWriteStatus.MustRetry, node);
    }

    internal void RefreshLevelTwoValue(NetworkNode node)
    {
        FeatureData[FeatureSet.LineSwitch.LevelTwoValue].Clear();
        QueueAction(() => { ReadLineSwitchLevelTwoValue(node); }, 
        FeatureSet.LineSwitch.LevelTwoValue, ReadWriteStatus.MustRetry, node);
    }

    private void ReadLineSwitchLevelTwoEnabled(NetworkNode node)
    {
        // The response arrives later through the callback, not as a return value.
        ReadMemoryBank((ushort)MemoryBank.LineSwitch, (byte)LineSwitchMemoryLocation.LevelTwoEnabled, (byte)RangeLength.Byte, 
            ReadLineSwitchLevelTwoEnabledResponse, node);
    }

    private void ReadLineSwitchLevelTwoEnabledResponse(CommunicationMessage message)
    {
        // Only a byte equal to 1 counts as enabled; every other value reads as false.
        bool result = message.Data[0] == (byte)1 ? true : false;
        FeatureData[FeatureSet.LineSwitch.LevelTwoEnabled].Rows.Add(result);
    }

    private void ReadLineSwitchLevelTwoDelayTime(NetworkNode node)
    {
        ReadMemoryBank((ushort)MemoryBank.LineSwitch, (byte)LineSwitchMemoryLocation.LevelTwoDelayTime, (byte)RangeLength.TwoBytes, 
            ReadLineSwitchLevelTwoDelayTimeResponse, node);
    }

    /// <summary>
    /// Serves both two-byte reads and picks the target table by the response address; a response at
    /// any other address adds no row.
    /// </summary>
    private void ReadLineSwitchLevelTwoDelayTimeResponse(CommunicationMessage message)
    {
        int result = 0;

        switch (message.Addr)
        {
            case (ushort)LineSwitchMemoryLocation.LevelTwoDelayTime:
                // High byte times 128 plus low byte: bytes 2 and 44 give 2 * 128 + 44 = 300.
                result = (message.Data[0] << 7) + message.Data[1];
                FeatureData[FeatureSet.LineSwitch.LevelTwoDelayTime].Rows.Add(result);
                break;
            case (ushort)LineSwitchMemoryLocation.LevelTwoValue:
                result = (message.Data[0] << 7) + message.Data[1];
                FeatureData[FeatureSet.LineSwitch.LevelTwoValue].Rows.Add(result);
                break;
            default:
                break;
        }
    }

    private void ReadLineSwitchLevelTwoValue(NetworkNode node)
    {
        // Shares the delay-time response handler, which recognises this read by its LevelTwoValue
        // address.
        ReadMemoryBank((ushort)MemoryBank.LineSwitch, (byte)LineSwitchMemoryLocation.LevelTwoValue, (byte)RangeLength.TwoBytes, 
            ReadLineSwitchLevelTwoDelayTimeResponse, node);
    }
    #endregion

    #region update

    internal void SetEnabledState(bool enabled, NetworkNode node)
    {
        // Only the enabled flag's table is emptied on a set; SetDelayTime and SetLevelTwoValue
        // leave their tables as they were.
        FeatureData[FeatureSet.LineSwitch.LevelTwoEnabled].Clear();
        QueueAction(() => { WriteLineSwitchLevelTwoEnabled(enabled, node); }, 
        FeatureSet.LineSwitch.LevelTwoEnabled, ReadWriteStatus.MustComplete, node);
    }

    internal void SetDelayTime(int levelTwoDelayTime, NetworkNode node)
    {
        QueueAction(() => { WriteLineSwitchLevelTwoDelayTime(levelTwoDelayTime, node); }, 
        FeatureSet.LineSwitch.LevelTwoDelayTime, ReadWriteStatus.MustComplete, node);
    }

    internal void SetLevelTwoValue(int levelTwo, NetworkNode node)
    {
        QueueAction(() => { WriteLineSwitchLevelTwoValue(levelTwo, node); }, 
        FeatureSet.LineSwitch.LevelTwoValue, ReadWriteStatus.MustComplete, node);
    }

    private void WriteLineSwitchLevelTwoEnabled(bool enabled, NetworkNode node)
    {
        byte[] data = new byte[1] { (byte)(enabled ? 1 : 0) };
        // The bank is unlocked just for this write and locked again straight after it.
        UnlockMemoryBank((ushort)MemoryBank.LineSwitch, node);
        WriteMemoryBank((ushort)MemoryBank.LineSwitch, (byte)LineSwitchMemoryLocation.LevelTwoEnabled, data, node);
        LockMemoryBank((ushort)MemoryBank.LineSwitch, node);
    }

    private void WriteLineSwitchLevelTwoDelayTime(int secondDelayTime, NetworkNode node)
    {
        byte[] data = new byte[2];

        data[0] = (byte)(secondDelayTime >> 7 & (byte)0x7F);
        data[1] = (byte)(secondDelayTime & 0x7F);

        UnlockMemoryBank((ushort)MemoryBank.LineSwitch, node);
        WriteMemoryBank((ushort)MemoryBank.LineSwitch, (byte)LineSwitchMemoryLocation.LevelTwoDelayTime, data, node);
        LockMemoryBank((ushort)MemoryBank.LineSwitch, node);
    }

    private void WriteLineSwitchLevelTwoValue(int levelTwoValue, NetworkNode node)
    {
        byte[] data = new byte[2];

        // Same split as the delay time; bits above the lowest 14 are dropped, so 16384 is written
        // as 0 and 0.
        data[0] = (byte)(levelTwoValue >> 7 & (byte)0x7F);
        data[1] = (byte)(levelTwoValue & 0x7F);

        // The same unlock, write, lock order as the other two writes.
        UnlockMemoryBank((ushort)MemoryBank.LineSwitch, node);
        WriteMemoryBank((ushort)MemoryBank.LineSwitch, (byte)LineSwitchMemoryLocation.LevelTwoValue, data, node);
        LockMemoryBank((ushort)MemoryBank.LineSwitch, node);
    }

    #endregion
}
