/*
 * Reads and writes one memory bank on a network node for the aux power supply feature. Reads hand
 * each reply to HandleMessage, which appends a row to the aux supply voltage table. Writes unlock
 * the bank, write the values, then lock it again.
 */
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class AuxPowerSupplyBankHandler : AuxPowerSupplyScript
{
    public AuxPowerSupplyBankHandler(ICommunicationManager commManager)
        : base(commManager) { }

    /// <summary>
    /// Reports the same bank number that the read and write methods use.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)FeatureFlags.GetConstant(4) };
    }

    protected override void OnReadNodeValues(NetworkNode node)
    {
        ReadMemoryBank(
            (ushort)FeatureFlags.GetConstant(4),
            (byte)FeatureFlags.GetConstant(3),
            (byte)FeatureFlags.GetConstant(1),
            HandleMessage,
            node
        );
    }

    protected override void OnWriteNodeValues(byte[] values, NetworkNode node)
    {
        UnlockMemoryBank((ushort)FeatureFlags.GetConstant(4), node);

        WriteMemoryBank(
            (ushort)FeatureFlags.GetConstant(4),
            (byte)FeatureFlags.GetConstant(3),
            values,
            node
        );

        LockMemoryBank((ushort)FeatureFlags.GetConstant(4), node);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        DataRowCollection rows = FeatureData[FeatureSet.AuxPowerSupply.AuxSupplyVoltage].Rows;
        // Only one column is filled, from the message byte at the same index; the rest stay null.
        object[] row = new object[FeatureFlags.GetConstant(1)];
        row[FeatureFlags.GetConstant(0)] = message.Data[FeatureFlags.GetConstant(0)];
        rows.Add(row);
    }
}
