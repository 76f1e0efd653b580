/*
 * Reads and writes one memory bank on a network node for the Lpt feature, building on
 * BankAccessBase. Reads hand their results to OnValuesRead. A test run unlocks the bank, writes a
 * buffer holding an execution state and a test id, then locks it again. Each received message adds
 * a row to the Lpt values table.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

internal class MemoryBankAccessor : BankAccessBase
{
    public MemoryBankAccessor(ICommunicationManager commManager) : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantSource.ll(4) };
    }

    protected override void ReadAction(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantSource.ll(4),
                       (byte)ConstantSource.ll(3),
                       (byte)ConstantSource.ll(5), OnValuesRead, node);
    }

    protected override void RunTestSequence(byte executionState, byte testId, NetworkNode node)
    {
        // The unlock, write and lock steps use the same bank number as UsedMemoryBanks and
        // ReadAction, so these numbers must stay in step.
        UnlockMemoryBank((ushort)ConstantSource.ll(4), node);

        byte[] testExecution = new byte[ConstantSource.ll(1)];
        testExecution[ConstantSource.ll(0)] = executionState;
        testExecution[ConstantSource.ll(2)] = testId;

        WriteMemoryBank((ushort)ConstantSource.ll(4), (byte)ConstantSource.ll(3), testExecution, node);

        LockMemoryBank((ushort)ConstantSource.ll(4), node);
    }

    protected override void AppendMessageRow(CommunicationMessage message)
    {
        var lptValues = FeatureData[FeatureSet.Lpt.Values].Rows;

        object[] row = new object[ConstantSource.ll(5)];
        // Each message byte is copied into the row cell with the same index; the row is sized by
        // the constant that ReadAction passes last to ReadMemoryBank.
        row[ConstantSource.ll(0)] = message.Data[ConstantSource.ll(0)];
        row[ConstantSource.ll(2)] = message.Data[ConstantSource.ll(2)];
        row[ConstantSource.ll(1)] = message.Data[ConstantSource.ll(1)];

        lptValues.Add(row);
    }
}
