/*
 * Extends MinDimLevelScript so that on/off state, minimum level and maximum level are read from
 * memory banks, while on/off and level changes are sent through WriteCommandEntry instead of being
 * written to memory. Each read passes a callback that decodes a byte of message.Data and reports
 * it through isDeviceOn, setMaxDimLevel or setMinDimLevel. MinDimLevelConfigScript overrides most
 * of these methods but inherits UsedMemoryBanks and ReadLevelBank.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System.Collections.Generic;

using Utility;

class MinDimLevelScript2 : MinDimLevelScript
{
    public MinDimLevelScript2(ICommunicationManager commManager) : base(commManager) { }

    /// <summary>
    /// Reports only the bank at index 5, the same bank that ReadLevelBank reads.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)EncodedConstants.Get(5) };
    }

    protected override void ReadStatusBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)EncodedConstants.Get(6), (byte)EncodedConstants.Get(7), (byte)EncodedConstants.Get(0), (m) => ProcessBoolReply(m), node);
    }

    protected override void QueryMemoryState(NetworkNode node)
    {
        ReadMemoryBank((ushort)EncodedConstants.Get(11), (byte)EncodedConstants.Get(12), (byte)EncodedConstants.Get(0), (m) => _ProcessMinimumDimLevel(m, node), node);
    }

    protected override void ReadLevelBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)EncodedConstants.Get(5), (byte)EncodedConstants.Get(3), (byte)EncodedConstants.Get(0), (m) => ProcessByteReply(m), node);
    }

    protected override void _SetOnLevel(bool enabled, NetworkNode node)
    {
        // Enabled maps to the index 0 constant and disabled to the index 1 constant.
        var state = (enabled == true) ? ((byte)EncodedConstants.Get(0)) : ((byte)EncodedConstants.Get(1));
        var data = new byte[EncodedConstants.Get(2)];
        data[EncodedConstants.Get(1)] = state;
        // The other slot of the two-byte command always carries the fixed index 8 constant,
        // whatever the state.
        data[EncodedConstants.Get(0)] = (byte)EncodedConstants.Get(8);

        // The final flag is computed at run time as whether the index 0 constant is non-zero.
        WriteCommandEntry((ushort)EncodedConstants.Get(9), (byte)EncodedConstants.Get(0), data, node, EncodedConstants.Get(0) != 0);
    }

    protected override void SetLevelCommand(int value, NetworkNode node)
    {
        var data = new byte[EncodedConstants.Get(2)];
        // The level is multiplied by the same factor that ProcessByteReply divides by.
        data[EncodedConstants.Get(1)] = (byte)(value * EncodedConstants.Get(2));
        WriteCommandEntry((ushort)EncodedConstants.Get(9), (byte)EncodedConstants.Get(10), data, node, EncodedConstants.Get(0) != 0);
    }

    protected override void ProcessBoolReply(CommunicationMessage message)
    {
        // On/off comes from one masked and shifted field of the status byte, compared with the
        // index 0 constant.
        var state = ((message.Data[EncodedConstants.Get(1)] & EncodedConstants.Get(3)) >> EncodedConstants.Get(2)) == EncodedConstants.Get(0);
        isDeviceOn(state);
    }

    protected override void ProcessByteReply(CommunicationMessage message)
    {
        // Integer division reverses the scaling from SetLevelCommand and drops any remainder.
        setMaxDimLevel(message.Data[EncodedConstants.Get(1)] / EncodedConstants.Get(2));
    }

    protected override void _ProcessMinimumDimLevel(CommunicationMessage message, NetworkNode node)
    {
        var level = (int)message.Data[EncodedConstants.Get(1)];
        // Uses the same arc power conversion as MinDimLevelConfigScript.
        level = Dali.ArcPowerToLightLevel(level);
        setMinDimLevel(level);
    }
}
