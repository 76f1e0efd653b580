/*
 * Reads and writes a node's two daylight-saving flags through memory bank FEATURE_MB, starting at
 * DAYLIGHT_SETTINGS_START. Reads finish in ReadMemoryCallback, which turns the first two returned
 * bytes into Override and Switching rows.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;
using Utility;
using FeatureDloDls;

/// <summary>
/// Script to read and write the memory map.
/// </summary>
internal class DloDlsScript2 : DloDlsScript
{
    #region Private constants

    private const ushort FEATURE_MB = 25344;
    private const byte DAYLIGHT_SETTINGS_START = 4;

    #endregion

    public DloDlsScript2(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Returns the list of memory banks used by the features.
    /// </summary>
    /// <returns></returns>
    public override List<ushort> UsedMemoryBanks()
    {
        // Only one bank is reported, and it is the same bank that is read and written below.
        return new List<ushort> { FEATURE_MB };
    }

    protected override void ReadFromNode(NetworkLayout.NetworkNode? node)
    {
        ReadMemoryBank(FEATURE_MB, DAYLIGHT_SETTINGS_START, (byte)FeatureSet.DloDls.MemoryBankFieldLength.DEFAULT_DATA_FIELD_LENGTH, ReadMemoryCallback, node);
    }

    protected override void WriteToNode(byte[] data, NetworkLayout.NetworkNode? node)
    {
        // The write sits between an unlock and a lock, so the bank is locked again after the data
        // has been sent.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, DAYLIGHT_SETTINGS_START, data, node);
        LockMemoryBank(FEATURE_MB, node);
    }

    private void ReadMemoryCallback(CommunicationMessage message)
    {
        // Only a byte equal to 1 counts as true, so 0 or any other value, such as 2, adds false.
        // Data[0] feeds Override and Data[1] feeds Switching.
        FeatureData[FeatureSet.DloDls.Override].Rows.Add(new object[] { message.Data[0] == 1 });
        FeatureData[FeatureSet.DloDls.Switching].Rows.Add(new object[] { message.Data[1] == 1 });
    }
}
