/*
 * Reads and writes burn-in settings on a network node by mapping each overridden hook of the base
 * feature class onto memory-bank reads or command writes. Reads go through ReadMemoryBank on one
 * shared bank, each with a private callback that decodes the reply's data bytes and passes the
 * value to SetResult. Writes build a small byte array and send it through WriteCommandEntry,
 * always to the same command address. Every address, offset, length and value comes from
 * ConstantTable, so the byte layouts depend only on those table entries.
 */
using System;
using System.Collections.Generic;

class BurnInController : Feature.BURN_IN
{
    public BurnInController(CommLayer.ICommunicationManager commManager)
                    : base(commManager)
    {
    }
    /// <summary>
    /// Lists the one bank that all three reads in this class target.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ConstantTable.Get(9) };
    }
    protected override void ReadFeatureFlagStatus(NetworkLayout.NetworkNode node)
    {
        // The reply is delivered to _F99_GetBurnIn, which turns its first data byte into a bool
        // result.
        base.ReadMemoryBank((ushort)ConstantTable.Get(9),
                            (byte)ConstantTable.Get(5),
                            (byte)ConstantTable.Get(1),
                            _F99_GetBurnIn,
                            node);
    }
    protected override void ReadBurnInStatus(NetworkLayout.NetworkNode node)
    {
        base.ReadMemoryBank((ushort)ConstantTable.Get(9),
                            (byte)ConstantTable.Get(2),
                            (byte)ConstantTable.Get(1),
                            _F100_GetBurnInTime,
                            node);
    }
    protected override void ___F101_BURN_IN_LEVEL_Get_(NetworkLayout.NetworkNode node)
    {
        // This read uses a different length argument than the other two because its callback
        // decodes two data bytes, not one.
        base.ReadMemoryBank((ushort)ConstantTable.Get(9),
                            (byte)ConstantTable.Get(10),
                            (byte)ConstantTable.Get(3),
                            _F101_GetBurnInLevel,
                            node);
    }
    protected override void ___F99_BURN_IN_Get_callback(NetworkLayout.NetworkNode node)
    {
        // Reports status false through the parameterless helper instead of reading from the node.
        _F99_GetBurnIn();
    }
    protected override void EnableBurnInStatus(NetworkLayout.NetworkNode node)
    {
        _F100_GetBurnInTime();
    }
    protected override void WriteBurnInLevel(int burnInLevel, NetworkLayout.NetworkNode node)
    {
        // Convert.ToByte throws OverflowException when burnInLevel falls outside 0 to 255, so
        // nothing is sent for such values.
        byte[] data = new byte[ConstantTable.Get(3)];
        data[ConstantTable.Get(1)] = (byte)ConstantTable.Get(5);
        data[ConstantTable.Get(0)] = Convert.ToByte(burnInLevel);
        WriteCommandEntry((ushort)ConstantTable.Get(11), (byte)ConstantTable.Get(12), data, node, true);
    }
    protected override void WriteBurnInTime(int burnInTime, NetworkLayout.NetworkNode node)
    {
        byte[] data = new byte[ConstantTable.Get(4)];
        data[ConstantTable.Get(3)] = (byte)ConstantTable.Get(0);
        // The time is split by one divisor into a remainder byte and a quotient byte; a quotient
        // that does not fit in a byte throws OverflowException before the write.
        data[ConstantTable.Get(1)] = Convert.ToByte(burnInTime % ConstantTable.Get(13));
        data[ConstantTable.Get(0)] = Convert.ToByte(burnInTime / ConstantTable.Get(13));
        WriteCommandEntry((ushort)ConstantTable.Get(11), (byte)ConstantTable.Get(12), data, node, true);
    }
    protected override void WriteFeatureFlag(bool featureEnabled, NetworkLayout.NetworkNode node)
    {
        byte[] data = new byte[ConstantTable.Get(1)];
        // The flag is sent as one of two table constants, not as a raw 0 or 1.
        data[ConstantTable.Get(0)] = (byte)((featureEnabled) ? ConstantTable.Get(3) : ConstantTable.Get(4));
        WriteCommandEntry((ushort)ConstantTable.Get(11), (byte)ConstantTable.Get(12), data, node, true);
    }
    protected override void WriteBurnInEnabled(bool value, NetworkLayout.NetworkNode node)
    {
        byte[] values = new byte[ConstantTable.Get(1)];
        values[ConstantTable.Get(0)] = (byte)ConstantTable.Get(2);
        WriteCommandEntry((ushort)ConstantTable.Get(11), (byte)ConstantTable.Get(12), values, node, true);
    }
    protected override void ___F159_USBHOST_BARCODESCAN_BURN_IN_Set_callback(bool value, NetworkLayout.NetworkNode node)
    {
        byte[] values = new byte[ConstantTable.Get(1)];
        values[ConstantTable.Get(0)] = (byte)ConstantTable.Get(1);
        WriteCommandEntry((ushort)ConstantTable.Get(11), (byte)ConstantTable.Get(12), values, node, true);
    }
    private void _F99_GetBurnIn(CommLayerInterface.CommunicationMessage message)
    {
        byte data = message.Data[ConstantTable.Get(0)];
        // The result is true only when the first byte equals this one table constant, so any other
        // value reads as false.
        SetResult(data == ConstantTable.Get(1));
    }

    private void _F100_GetBurnInTime(CommLayerInterface.CommunicationMessage message)
    {
        byte data = message.Data[ConstantTable.Get(0)];
        SetResult(data);
    }

    private void _F101_GetBurnInLevel(CommLayerInterface.CommunicationMessage message)
    {
        // Rebuilds one int from two bytes, with the first multiplied by the same divisor that
        // WriteBurnInTime uses to split its value.
        int data = ConstantTable.Get(13) * message.Data[ConstantTable.Get(0)] + message.Data[ConstantTable.Get(1)];
        SetResult(data);
    }
    private void _F99_GetBurnIn()
    {
        // Always reports false and sends nothing to the node.
        _F99_BURN_IN_Status(false);
    }
    private void _F100_GetBurnInTime()
    {
        _F100_BURN_IN_TIME_Status(false);
    }
}
