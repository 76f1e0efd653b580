using System;
using CommLayerInterface;
using NfcCommunication;

/// <summary>
/// Maps byte addresses of the tag to its RF blocks (4 bytes each) and reads/writes whole blocks
/// through the reader session.
/// </summary>
internal static class MemoryBankAddressing
{
    internal const int BYTES_PER_BLOCK = 4;

    /// <summary>
    /// Converts the outcome of a tag exchange to the result a communication message carries.
    /// </summary>
    internal static Result ConvertToResult(ResultValue resultValue)
    {
        switch (resultValue)
        {
            case ResultValue.Success:
                return Result.Success;
            case ResultValue.NoData:
                return Result.NoDataAvailable;
            case ResultValue.ConnectionError:
            case ResultValue.CommunicationError:
                return Result.CommError;
            default:
                return Result.Fail;
        }
    }

    /// <summary>
    /// Block holding the byte at the physical address; byteIndex is the byte's place in that block.
    /// </summary>
    internal static int ToBlockAddress(int physicalAddress, out int byteIndex)
    {
        byteIndex = physicalAddress % BYTES_PER_BLOCK;
        return physicalAddress / BYTES_PER_BLOCK;
    }

    /// <summary>
    /// Number of blocks covering numberOfBytes bytes that start at byteIndex of the first block.
    /// </summary>
    internal static int GetBlockCount(int byteIndex, int numberOfBytes)
    {
        return (byteIndex + numberOfBytes + BYTES_PER_BLOCK - 1) / BYTES_PER_BLOCK;
    }

    /// <summary>
    /// Byte address of the block holding the address; byteOffset is the address's place in it.
    /// </summary>
    internal static int AlignAddress(int address, out int byteOffset)
    {
        return ToBlockAddress(address, out byteOffset) * BYTES_PER_BLOCK;
    }

    /// <summary>
    /// Number of bytes of whole blocks covering numberOfBytes bytes from byteOffset on.
    /// </summary>
    internal static int CalculateBytesToRead(int byteOffset, int numberOfBytes)
    {
        return GetBlockCount(byteOffset, numberOfBytes) * BYTES_PER_BLOCK;
    }

    /// <summary>
    /// Reads bytesToRead bytes (whole blocks) from the aligned byte address.
    /// </summary>
    internal static bool TryRead(int alignedAddress, int bytesToRead, out byte[] buffer, INfcReaderSession adapter)
    {
        return ReadBlocks(alignedAddress / BYTES_PER_BLOCK, GetBlockCount(0, bytesToRead), out buffer, adapter);
    }

    internal static bool ReadBlocks(int blockAddress, int blockCount, out byte[] data, INfcReaderSession adapter)
    {
        data = new byte[blockCount * BYTES_PER_BLOCK];
        for (int i = 0; i < blockCount; i++)
        {
            if (adapter.ReadBlock(blockAddress + i, out var block) != ResultValue.Ok || block.Length != BYTES_PER_BLOCK)
            {
                return false;
            }

            Array.Copy(block, 0, data, i * BYTES_PER_BLOCK, BYTES_PER_BLOCK);
        }

        return true;
    }

    internal static bool WriteBlocks(int blockAddress, int blockCount, byte[] data, INfcReaderSession adapter)
    {
        for (int i = 0; i < blockCount; i++)
        {
            var block = new byte[BYTES_PER_BLOCK];
            Array.Copy(data, i * BYTES_PER_BLOCK, block, 0, BYTES_PER_BLOCK);
            if (adapter.WriteBlock(blockAddress + i, block) != ResultValue.Ok)
            {
                return false;
            }
        }

        return true;
    }
}

/// <summary>
/// Byte access to the blocks of the tag's device layer (e.g. its dirty bytes).
/// </summary>
internal static class DeviceLayerTag
{
    /// <summary>
    /// Reads numberOfBytes bytes from the start of the block.
    /// </summary>
    internal static bool ReadBytes(int blockAddress, int numberOfBytes, out byte[] buffer, INfcReaderSession adapter)
    {
        var success = MemoryBankAddressing.ReadBlocks(blockAddress, MemoryBankAddressing.GetBlockCount(0, numberOfBytes), out var blocks, adapter);
        buffer = new byte[numberOfBytes];
        Array.Copy(blocks, buffer, numberOfBytes);
        return success;
    }

    /// <summary>
    /// Writes the data to the start of the block; the rest of the numberOfBytes bytes keep their content.
    /// </summary>
    internal static bool WriteBytes(int blockAddress, int numberOfBytes, byte[] data, INfcReaderSession adapter)
    {
        var blockCount = MemoryBankAddressing.GetBlockCount(0, numberOfBytes);
        if (!MemoryBankAddressing.ReadBlocks(blockAddress, blockCount, out var blocks, adapter))
        {
            return false;
        }

        Array.Copy(data, blocks, Math.Min(data.Length, numberOfBytes));
        return MemoryBankAddressing.WriteBlocks(blockAddress, blockCount, blocks, adapter);
    }
}
