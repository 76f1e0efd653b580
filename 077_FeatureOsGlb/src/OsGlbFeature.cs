using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// The OsGlb script the plug-in creates (it implements OsGlbScriptBase for the data handler): the
/// sharing flag and the light behaviour are two bytes side by side, read and
/// written together in the order WriteConfiguration builds them.
/// The bank and offset are not known: OSGLB_MB/SETTINGS_ADDR below are placeholders
/// (first manufacturer bank, first location after the lock byte).
/// </summary>
internal class OsGlbFeature : OsGlbScriptBase
{
    private const ushort OSGLB_MB = 0x0200;
    private const byte SETTINGS_ADDR = 3;
    private const byte SETTINGS_LENGTH = 2;

    public OsGlbFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { OSGLB_MB };
    }

    protected override void GetConfigurationFromCardInternal(NetworkNode node)
    {
        ReadMemoryBank(OSGLB_MB, SETTINGS_ADDR, SETTINGS_LENGTH, HandleSettings, node);
    }

    protected override void WriteNodeValues(byte[] data, NetworkNode node)
    {
        UnlockMemoryBank(OSGLB_MB, node);
        WriteMemoryBank(OSGLB_MB, SETTINGS_ADDR, data, node);
        LockMemoryBank(OSGLB_MB, node);
    }

    private void HandleSettings(CommunicationMessage message)
    {
        FeatureData[FeatureSet.OsGlb.OccupancySharingEnabled].Rows.Add(Convert.ToBoolean(message.Data[0]));
        FeatureData[FeatureSet.OsGlb.GroupLightBehavior].Rows.Add(message.Data[1]);
    }
}
