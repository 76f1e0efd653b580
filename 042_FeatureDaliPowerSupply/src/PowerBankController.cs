/*
 * Reads and writes a node's power-supply on/off state through one memory bank numbered
 * ConstantTable.kp(4). A status read is requested with a callback, and responses are decoded in
 * HandleReadResponse and passed to ReceivePowerSupplyStatus. A write unlocks the bank, writes one
 * encoded byte, then locks it again.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

internal class PowerBankController : MemoryBankAccessBase
{

    /// <summary>
    /// Constructor
    /// </summary>
    public PowerBankController(ICommunicationManager commManager) : base(commManager)
    {
        // Only SetPowerSupplyState uses this proxy.
        _commInterfaceProxy = new CommLayer.InterfaceProxy.CommunicationInterfaceProxy(commManager);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ConstantTable.kp(4) };
    }

    protected override void OnReadPowerSupplyStatus(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.kp(4), (byte)ConstantTable.kp(3), (byte)ConstantTable.kp(0), x => ReceivePowerSupplyStatus(x), node);
    }

    protected override void HandleReadResponse(CommunicationMessage message)
    {
        var isEnabled = message.Data[ConstantTable.kp(1)];
        // The status is true only when the byte at index kp(1) equals kp(0); any other value
        // counts as disabled.
        ReceivePowerSupplyStatus((isEnabled == ConstantTable.kp(0)));
    }

    protected override void SetPowerSupplyState(bool enabled, NetworkLayout.NetworkNode node)
    {
        if (!enabled)
        {
            _commInterfaceProxy.EnablePowerSupply(node);
        }

        int value = 0;
        // This is the same kp(0)/kp(1) encoding that HandleReadResponse decodes.
        if (enabled)
            value = ConstantTable.kp(0);
        else
            value = ConstantTable.kp(1);

        UnlockMemoryBank((ushort)ConstantTable.kp(4), node);
        // The state byte goes at index kp(1) of a buffer of length kp(0), so kp(1) must be less
        // than kp(0) or the assignment throws.
        byte[] data = new byte[ConstantTable.kp(0)];
        data[ConstantTable.kp(1)] = (byte)value;
        WriteMemoryBank((ushort)ConstantTable.kp(4), (byte)ConstantTable.kp(3), data, node);
        LockMemoryBank((ushort)ConstantTable.kp(4), node);
    }
}
