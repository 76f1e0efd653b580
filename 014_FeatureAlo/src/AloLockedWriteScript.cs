/*
 * Writes the enabled flag and the value straight into bank 0xc808 between an unlock and a lock,
 * rather than through the command entry the parent uses.
 */
using System;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class AloLockedWriteScript : AloCommandScript
{
    private const ushort FEATURE_MB = 0xc808;
    private const byte ENABLED_ADDR = 0x04;

    public AloLockedWriteScript(ICommunicationManager commManager) : base(commManager) { }

    protected override void WriteState(bool enabled, int value, NetworkNode node)
    {
        // The value follows the enabled byte, so it lands at 0x05, the parent's VALUE_ADDR.
        byte[] data = new byte[4] {
            Convert.ToByte(enabled),
            (byte)value,
            0x00,
            0x00
        };

        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, data, node);
        LockMemoryBank(FEATURE_MB, node);
    }
}
