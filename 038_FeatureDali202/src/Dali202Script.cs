/*
 * Reads and writes a node's emergency-test settings in memory bank 0xBE05.
 * ReadConfigurationMemoryBanks reads two bytes at address 4 (emergency level and prolong time),
 * and RevertNode reads five bytes at address 10 (test intervals, timeout and lamp times). Each
 * reply's bytes are appended as rows to the matching FeatureData tables. ApplyValues writes both
 * blocks back between an unlock and a lock of the same bank.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal class Dali202Script : Dali202EmergencyTestFeature
{
    private const ushort FEATURE_MB = 0xBE05;
    private const byte FIRST_ADDRESS = 4;
    private const byte NUMBER_OF_BYTES_FIRST = 2;
    private const byte SECOND_ADDRESS = 10;
    private const byte NUMBER_OF_BYTES_SECOND = 5;

    public Dali202Script(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Reports the single bank this script reads and writes.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { FEATURE_MB };
    }

    protected override void ReadConfigurationMemoryBanks(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES_FIRST, ReadConfigurationFirstMb, node);
    }

    protected override void RevertNode(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, SECOND_ADDRESS, NUMBER_OF_BYTES_SECOND, ReadConfigurationSecondMb, node);
    }

    /// <summary>
    /// The unlock comes before both writes and the lock after them, so both blocks are written in
    /// one unlocked window; firstData goes to address 4 and secondData to address 10.
    /// </summary>
    protected override void ApplyValues(byte[] firstData, byte[] secondData, NetworkNode node)
    {
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, firstData, node);
        WriteMemoryBank(FEATURE_MB, SECOND_ADDRESS, secondData, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    /// <summary>
    /// Data[0] is emergency level and Data[1] prolong time, matching the two-byte read at address
    /// 4; a shorter reply throws on indexing.
    /// </summary>
    private void ReadConfigurationFirstMb(CommunicationMessage message)
    {
        FeatureData[FeatureSet.Dali202.EmergencyLevel].Rows.Add(message.Data[0]);
        FeatureData[FeatureSet.Dali202.ProlongTime].Rows.Add(message.Data[1]);
    }

    /// <summary>
    /// Maps the five bytes read at address 10 in order, so Data[2] is the test execution timeout;
    /// fewer than five bytes throws.
    /// </summary>
    private void ReadConfigurationSecondMb(CommunicationMessage message)
    {
        FeatureData[FeatureSet.Dali202.FunctionTestInterval].Rows.Add(message.Data[0]);
        FeatureData[FeatureSet.Dali202.DurationTestInterval].Rows.Add(message.Data[1]);
        FeatureData[FeatureSet.Dali202.TestExecutionTimeout].Rows.Add(message.Data[2]);
        FeatureData[FeatureSet.Dali202.LampEmergencyTime].Rows.Add(message.Data[3]);
        FeatureData[FeatureSet.Dali202.LampTotalOperationTime].Rows.Add(message.Data[4]);
    }
}
