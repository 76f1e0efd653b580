/*
 * Reads and writes a set of parameters kept in memory bank 11 of a network node, at addresses 20
 * to 29. ApplyNode resets the shared _values array to -1 and requests one read per address,
 * sending each reply to HandleMessage, which stores it at a fixed index. The reply for address 29
 * hands the array to AddValueRow. ApplyValues goes the other way: it packs the same indices into
 * bytes and writes them between an unlock and a lock of the bank.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

internal class ComBoxMemoryController : ComBoxScript
{
    /// <summary>
    /// This is the only bank used. UsedMemoryBanks reports it, and every read and write targets it.
    /// </summary>
    private const ushort ComBoxBank = 11;

    public ComBoxMemoryController(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        // There is one slot per ComBoxParameters name. The indices 0 to 9 are used below, so the
        // enum needs at least ten names.
        _values = new int[Enum.GetNames(typeof(FeatureComBox.ComBoxParameters)).Length];
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>{ ComBoxBank };
    }

    protected override void ApplyNode(NetworkNode node)
    {
        ClearValues();

        // The third argument matches the bytes HandleMessage reads: four for address 24, three for
        // 29, and one for each other address.
        ReadMemoryBank(ComBoxBank, 20, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 21, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 22, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 23, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 24, 4, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 25, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 26, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 27, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 28, 1, HandleMessage, node);
        ReadMemoryBank(ComBoxBank, 29, 3, HandleMessage, node);
    }

    protected override void ApplyValues(int[] values, NetworkNode node)
    {
        byte[] buffer = new byte[4];
        // Address 29 takes three bytes. Only the first two are set, so the third is written as
        // zero.
        byte[] shortBuffer = new byte[3];

        // Packed with the same shifts that HandleMessage uses for address 24; buffer[2] stays
        // zero.
        int wideValue = values[3];
        // The casts keep only the low byte of each shift, so any bits of values[3] above 0xFFFFFF
        // are dropped.
        buffer[0] = (byte)(wideValue >> 16);
        buffer[1] = (byte)(wideValue >> 8);
        buffer[3] = (byte)wideValue;

        // The value is stored big-endian, as HandleMessage reads it for address 29. Bits above
        // 0xFFFF are lost.
        int shortValue = values[5];
        shortBuffer[0] = (byte)(shortValue >> 8);
        shortBuffer[1] = (byte)shortValue;

        // A single unlock covers all ten writes, not one unlock per address.
        UnlockMemoryBank(ComBoxBank, node);

        try
        {
            // Convert.ToByte throws OverflowException for values outside 0 to 255, including the -1
            // placeholder; the finally block below still relocks the bank.
            WriteMemoryBank(ComBoxBank, 20, new byte[]
            {
                Convert.ToByte(values[1])
            }, node);
            WriteMemoryBank(ComBoxBank, 21, new byte[]
            {
                Convert.ToByte(values[2])
            }, node);
            WriteMemoryBank(ComBoxBank, 22, new byte[]
            {
                Convert.ToByte(values[9])
            }, node);
            WriteMemoryBank(ComBoxBank, 23, new byte[]
            {
                Convert.ToByte(values[8])
            }, node);
            WriteMemoryBank(ComBoxBank, 24, buffer, node);
            WriteMemoryBank(ComBoxBank, 25, new byte[]
            {
                Convert.ToByte(values[0])
            }, node);
            WriteMemoryBank(ComBoxBank, 26, new byte[]
            {
                Convert.ToByte(values[6])
            }, node);
            WriteMemoryBank(ComBoxBank, 27, new byte[]
            {
                Convert.ToByte(values[7])
            }, node);
            WriteMemoryBank(ComBoxBank, 28, new byte[]
            {
                Convert.ToByte(values[4])
            }, node);
            WriteMemoryBank(ComBoxBank, 29, shortBuffer, node);
        }
        finally
        {
            LockMemoryBank(ComBoxBank, node);
        }
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        if (message.Addr == 20)
        {
            _values[1] = message.Data[0];
        }
        else if (message.Addr == 21)
        {
            _values[2] = message.Data[0];
        }
        else if (message.Addr == 22)
        {
            _values[9] = message.Data[0];
        }
        else if (message.Addr == 23)
        {
            _values[8] = message.Data[0];
        }
        else if (message.Addr == 24)
        {
            // Bytes 0, 1 and 3 form a 24-bit value and byte 2 is skipped. For example, Data {0x01,
            // 0x02, 0xFF, 0x03} gives 0x010203 = 66051.
            _values[3] = message.Data[0] << 16 | message.Data[1] << 8 | message.Data[3];
        }
        else if (message.Addr == 25)
        {
            _values[0] = message.Data[0];
        }
        else if (message.Addr == 26)
        {
            _values[6] = message.Data[0];
        }
        else if (message.Addr == 27)
        {
            _values[7] = message.Data[0];
        }
        else if (message.Addr == 28)
        {
            _values[4] = message.Data[0];
        }
        else if (message.Addr == 29)
        {
            // This is a big-endian 16-bit value taken from the first two bytes, so {0x12, 0x34,
            // any} gives 4660.
            _values[5] = message.Data[0] << 8 | message.Data[1];

            // A row is added only at this address, so any field whose reply has not been handled
            // yet still holds -1.
            AddValueRow(_values);
        }
    }

    private void ClearValues()
    {
        int i = 0;

        while (i < _values.Length)
        {
            // -1 marks a field as not yet read. No reply can produce it, since single bytes give 0
            // to 255 and the packed values are also non-negative.
            _values[i++] = -1;
        }
    }
}
