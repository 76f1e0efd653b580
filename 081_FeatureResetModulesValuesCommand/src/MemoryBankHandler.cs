internal partial class MemoryBankHandler: MemoryBankBase
{
   
    public MemoryBankHandler(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }
   
    /// <summary>
    /// Reports the single memory bank this handler uses, the same bank that ReadNodeValues reads
    /// and WriteBankToNode writes.
    /// </summary>
    public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
    {
        return new System.Collections.Generic.List<ushort>
        {
            (ushort)ConstantLookup.kw(12)
        };
    }
   

    protected override void ReadNodeValues(NetworkLayout.NetworkNode node)
    {

        // Starts a read of that bank for the node and passes the delegate cl, which receives the
        // reply message.
        base.ReadMemoryBank((ushort)ConstantLookup.kw(12), (byte)ConstantLookup.kw(10), (byte)ConstantLookup.kw(2), new System.Action<CommLayerInterface.CommunicationMessage>(cl), node);
    }

    protected override void WriteBankToNode(byte[] values, NetworkLayout.NetworkNode node)
    {
        // The write is placed between an unlock and a lock of the same bank, so the bank is locked
        // again once the write call returns.
        base.UnlockMemoryBank((ushort)ConstantLookup.kw(12), node);
        base.WriteMemoryBank((ushort)ConstantLookup.kw(12), (byte)ConstantLookup.kw(10), values, node);
        base.LockMemoryBank((ushort)ConstantLookup.kw(12), node);
        
    }

    protected override void AppendResetModuleValues(CommLayerInterface.CommunicationMessage message)
    {
        // Packs four shifted bytes of the reply's data into one unsigned value by OR-ing them
        // together.
        uint ec = (uint)message.Data[ConstantLookup.kw(3)] << ConstantLookup.kw(4) | (uint)message.Data[ConstantLookup.kw(6)] << ConstantLookup.kw(7) | (uint)message.Data[ConstantLookup.kw(8)] << ConstantLookup.kw(9) | (uint)message.Data[ConstantLookup.kw(10)];

        bool actToResetModule = default(bool);
        // Convert.ToBoolean on a byte gives true for any nonzero value and false for zero.
        actToResetModule = System.Convert.ToBoolean(message.Data[ConstantLookup.kw(11)]);

        // Slots of the row that are not assigned below stay null.
        object[] row = new object[ConstantLookup.kw(6)];
        row[ConstantLookup.kw(0)] = ec;
        row[ConstantLookup.kw(3)] = actToResetModule;
        // Each reply handled here adds one row to the Values table of the feature data.
        base.FeatureData[Utility.FeatureSet.ResetModulesValuesCommand.Values].Rows.Add(row);

    }
}
