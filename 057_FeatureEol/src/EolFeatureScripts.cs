using NetworkLayout;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;

internal class ValueFeatureScript : EolScript
{
    public ValueFeatureScript(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>()
        {
            (ushort)BankConstants.lt(6),
            (ushort)BankConstants.lt(7),
        };
    }

    protected override void ProcessNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)BankConstants.lt(6), (byte)BankConstants.lt(8), (byte)BankConstants.lt(0), HandleMessage, node);
    }

    /// <summary>
    /// Reading the setting here makes the value row the last result reported for the node.
    /// </summary>
    protected override void ReleaseNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)BankConstants.lt(7), (byte)BankConstants.lt(9), (byte)BankConstants.lt(0), HandleAckMessage, node);
    }

    protected override void SetEnabledOnNode(bool enabled, NetworkNode node)
    {
        byte enabledByte = (byte)(enabled ? BankConstants.lt(0) : BankConstants.lt(1));
        byte[] commandData = new byte[BankConstants.lt(0)];
        commandData[BankConstants.lt(1)] = enabledByte;

        // The write sits between unlock and lock so the bank is locked again after every change.
        // Keep the three calls together and in this order.
        UnlockMemoryBank((ushort)BankConstants.lt(6), node);
        WriteMemoryBank((ushort)BankConstants.lt(6), (byte)BankConstants.lt(8), commandData, node);
        LockMemoryBank((ushort)BankConstants.lt(6), node);
    }

    protected override void SetValueOnNode(int value, NetworkNode node)
    {
        byte[] commandData = new byte[BankConstants.lt(0)];
        // Integer division drops any remainder, so the value read back is the nearest lower
        // multiple of DefaultStepSize. The cast to byte wraps any quotient above 255.
        commandData[BankConstants.lt(1)] = (byte)(value / DefaultStepSize);

        UnlockMemoryBank((ushort)BankConstants.lt(7), node);
        WriteMemoryBank((ushort)BankConstants.lt(7), (byte)BankConstants.lt(9), commandData, node);
        LockMemoryBank((ushort)BankConstants.lt(7), node);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        // The whole byte is compared, so any value other than the one written for "enabled" reads
        // back as disabled. This must match the encoding in SetEnabledOnNode.
        bool result = message.Data[BankConstants.lt(1)] == BankConstants.lt(0);
        AddEnabledRow(result);
    }

    protected override void HandleAckMessage(CommunicationMessage message)
    {
        // This multiplies back by the step written in SetValueOnNode, so the reported value is on
        // the same scale as the value that was set.
        var result = message.Data[BankConstants.lt(1)] * DefaultStepSize;
        AddValueRow(result);
    }
}

internal class EnabledFeatureScript : EolScript
{
    public EnabledFeatureScript(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>()
        {
            (ushort)BankConstants.lt(10),
        };
    }

    protected override void ProcessNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)BankConstants.lt(11), (byte)BankConstants.lt(12), (byte)BankConstants.lt(0), HandleMessage, node);
    }

    protected override void ReleaseNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)BankConstants.lt(10), (byte)BankConstants.lt(4), (byte)BankConstants.lt(0), HandleAckMessage, node);
    }

    protected override void SetEnabledOnNode(bool enabled, NetworkNode node)
    {
        byte enabledByte = (byte)(enabled ? BankConstants.lt(0) : BankConstants.lt(1));
        byte[] commandData = new byte[BankConstants.lt(2)];
        commandData[BankConstants.lt(1)] = enabledByte;
        // The flag and a fixed second byte go into one command entry, unlike the banked write in
        // ValueFeatureScript.
        commandData[BankConstants.lt(0)] = (byte)BankConstants.lt(13);

        WriteCommandEntry((ushort)BankConstants.lt(14), (byte)BankConstants.lt(0), commandData, node, BankConstants.lt(0) != 0);
    }

    protected override void SetValueOnNode(int value, NetworkNode node)
    {
        byte[] commandData = new byte[BankConstants.lt(2)];
        commandData[BankConstants.lt(1)] = (byte)(value / DefaultStepSize);

        WriteCommandEntry((ushort)BankConstants.lt(14), (byte)BankConstants.lt(15), commandData, node, BankConstants.lt(0) != 0);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        // Only the masked bits are tested, so other bits in the reply byte do not change the
        // result.
        bool result = (message.Data[BankConstants.lt(1)] & BankConstants.lt(0)) == BankConstants.lt(0);
        AddEnabledRow(result);
    }

    protected override void HandleAckMessage(CommunicationMessage message)
    {
        var result = message.Data[BankConstants.lt(1)] * DefaultStepSize;
        AddValueRow(result);
    }
}

/// <summary>
/// This class keeps the base command-entry reading of replies but writes both the flag and the
/// setting into the one bank listed by the base UsedMemoryBanks. It unlocks and relocks that bank
/// around each write.
/// </summary>
internal class NodeFeatureScript : EnabledFeatureScript
{
    public NodeFeatureScript(ICommunicationManager commManager) : base(commManager) { }

    protected override void ProcessNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)BankConstants.lt(10), (byte)BankConstants.lt(16), (byte)BankConstants.lt(0), HandleMessage, node);
    }

    protected override void SetEnabledOnNode(bool enabled, NetworkNode node)
    {
        byte[] commandData = new byte[BankConstants.lt(0)];
        commandData[BankConstants.lt(1)] = (byte)(enabled ? BankConstants.lt(0) : BankConstants.lt(1));

        UnlockMemoryBank((ushort)BankConstants.lt(10), node);
        WriteMemoryBank((ushort)BankConstants.lt(10), (byte)BankConstants.lt(16), commandData, node);
        LockMemoryBank((ushort)BankConstants.lt(10), node);
    }

    protected override void SetValueOnNode(int value, NetworkNode node)
    {
        byte[] commandData = new byte[BankConstants.lt(0)];
        // This has the same truncation and byte wrap as the other SetValueOnNode methods.
        commandData[BankConstants.lt(1)] = (byte)(value / DefaultStepSize);

        UnlockMemoryBank((ushort)BankConstants.lt(10), node);
        WriteMemoryBank((ushort)BankConstants.lt(10), (byte)BankConstants.lt(4), commandData, node);
        LockMemoryBank((ushort)BankConstants.lt(10), node);
    }
}
