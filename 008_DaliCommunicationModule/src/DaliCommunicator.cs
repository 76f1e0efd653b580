/*
 * Reads and writes DALI device memory banks through the first started handler in the list it is
 * given. Read and Write each first call SetAddresses, which loads the bank into the two bank
 * registers and the start address into the data transfer register, then move the bytes one command
 * at a time. The last register values and short address are cached across calls so unchanged bank
 * registers are not resent, and ResetDtr clears that cache.
 */
using DaliCommunicationModule;
using IOLab.Dali;
using NetworkLayout;
using System.Collections.Generic;
using System.Linq;

internal class DaliCommunicator : MemoryBankModule
{
    /// <summary>
    /// Handlers supplied by the caller; each bus operation uses the first one whose Started flag is
    /// set, and First throws InvalidOperationException if none is.
    /// </summary>
    private readonly List<DaliIoHandler> _comm;
    /// <summary>
    /// Last values sent to each register and the short address they went to; a null in any of them
    /// makes SetAddresses write all three registers.
    /// </summary>
    private byte? _dtr1;
    private byte? _dtr2;
    private byte? _dtr;
    private byte? _shortAddress;

    internal DaliCommunicator(List<DaliIoHandler> handlers)
    {
        this._comm = handlers;
    }

    public CommunicationData Read(
        byte shortAddress,
        ushort memoryBank,
        byte address,
        byte nrOfBytes)
    {
        var setAddress = this.SetAddresses(shortAddress, memoryBank, address);

        // The block transfer runs only when every register write succeeded; otherwise the mapped
        // error is returned with a zero-filled buffer of the requested length.
        if (setAddress == DaliResults.ReceiveSucces)
        {
            var result = this.ReadMemoryBlock(shortAddress, nrOfBytes);
            return result;
        }

        return new CommunicationData(MemoryBankMapper.ToCommunicationResult(setAddress), new byte[nrOfBytes]);
    }

    public CommunicationData Write(byte shortAddress, ushort memoryBank, byte address, byte[] data)
    {
        var setAddress = this.SetAddresses(shortAddress, memoryBank, address);

        // On a register failure the caller's data is handed back unchanged with the mapped error.
        if (setAddress == DaliResults.ReceiveSucces)
        {
            var result = this.WriteMemoryBlock(shortAddress, data);
            return result;
        }

        return new CommunicationData(MemoryBankMapper.ToCommunicationResult(setAddress), data);
    }

    /// <summary>
    /// Clears the cache so the next SetAddresses finds values missing and writes all three
    /// registers.
    /// </summary>
    public void ResetDtr()
    {
        _dtr = null;
        _dtr1 = null;
        _dtr2 = null;
    }

    private CommunicationData ReadMemoryBlock(byte shortAddress, byte nrOfBytes)
    {
        DaliResults result = 0;
        byte[] bytes = new byte[nrOfBytes];
        byte data = 0;
        byte i = 0;

        var dev = _comm.First(x => x.Started);
        // The loop stops at the first non-success result; the byte from that failed command is
        // still stored, later entries stay zero, and that result is returned.
        while (result == DaliResults.ReceiveSucces && nrOfBytes > i)
        {
            result = dev.SendCommand(shortAddress, new Dali_READ_MEMORY_LOCATION(), ref data);
            bytes[i] = data;
            i++;
        }

        var returningResult = new CommunicationData(MemoryBankMapper.ToCommunicationResult(result), bytes);

        return returningResult;
    }

    private CommunicationData WriteMemoryBlock(byte shortAddress, byte[] data)
    {
        DaliResults result = 0;
        var dev = _comm.First(x => x.Started);
        // Writing is enabled once before any byte is sent; if this fails, no bytes are written.
        result = dev.WriteCommand(shortAddress, new Dali_ENABLE_WRITE_MEMORY(), 0);
        if (result == DaliResults.ReceiveSucces)
        {
            // Bytes are sent in order without checking each result, so the returned status is that
            // of the last write; an empty array returns the enable result.
            foreach (byte b in data)
            {
                result = dev.WriteCommand(shortAddress, new Dali_WRITE_MEMORY_LOCATION(), b);
            }
        }

        var returningResult = new CommunicationData(MemoryBankMapper.ToCommunicationResult(result), data);

        return returningResult;
    }

    /// <summary>
    /// This function sets the memory bank and address registers of a device.
    /// </summary>
    /// <param name="shortAddress">Short system address.</param>
    /// <param name="memoryBank">Memory bank value.</param>
    /// <param name="address">Memory bank address.</param>
    /// <returns>Returns the result value of the communication.</returns>
    private DaliResults SetAddresses(byte shortAddress, ushort memoryBank, byte address)
    {
        IDaliObject daliData;
        DaliResults result = DaliResults.ReceiveSucces;
        // Splits the bank, e.g. 0x0102 gives lowByte 0x02 and highByte 0x01.
        byte lowByte = (byte)(memoryBank & 0x00FF);
        byte highByte = (byte)(memoryBank >> 8);

        bool missing = !_dtr1.HasValue ||
            !_dtr2.HasValue ||
            !_dtr.HasValue ||
            !_shortAddress.HasValue;

        // DTR1 is resent when the cache is incomplete, the high byte or device differs, or the
        // requested address is not above the cached start address. Example: a cached start of 0x10
        // and a request for 0x08 resends it.
        bool setDtr1 = missing ||
            _dtr1 != highByte ||
            _dtr >= address ||
            _shortAddress != shortAddress;

        // DTR2 uses the same device and value checks, and is also resent with DTR1 or on a
        // non-higher address whenever the low byte is nonzero.
        bool setDtr2 = missing ||
            _dtr2 != lowByte ||
            _shortAddress != shortAddress ||
            (setDtr1 && lowByte != 0) ||
            (_dtr >= address && lowByte > 0);

        var dev = _comm.First(x => x.Started);

        // DTR1 is written whenever either bank register needs updating.
        if (setDtr1 || setDtr2)
        {
            daliData = new Dali_DATA_TRANSFER_REGISTER_1();
            _dtr1 = highByte;
            _shortAddress = shortAddress;
            result = dev.WriteCommand(shortAddress, daliData, highByte);
        }

        if (setDtr2 && result == DaliResults.ReceiveSucces)
        {
            _dtr2 = lowByte;
            daliData = new Dali_DATA_TRANSFER_REGISTER_2();
            result = dev.WriteCommand(shortAddress, daliData, lowByte);
        }

        // The start address register is written on every call whose earlier steps succeeded.
        if (result == DaliResults.ReceiveSucces)
        {
            _dtr = address;
            daliData = new Dali_DATA_TRANSFER_REGISTER();
            result = dev.WriteCommand(shortAddress, daliData, address);
        }

        return result;
    }
}
