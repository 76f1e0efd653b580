/*
 * Simulates device memory as a sparse map of byte values keyed by bank id and address.
 * SetMemoryBankMockData fills the map, and GetMockedMemoryBankData reads it back for a message.
 */
using CommLayerInterface;
using System.Collections.Generic;

namespace TestUtility
{
    public class MemoryBankMock
    {
        private readonly Dictionary<ushort, Dictionary<int, byte>> _memoryBankMockData = new Dictionary<ushort, Dictionary<int, byte>>();

        public void Clear()
        {
            _memoryBankMockData.Clear();
        }

        public void SetMemoryBankMockData(ushort memoryBankId, ushort address, byte[] data)
        {
            if (!_memoryBankMockData.TryGetValue(memoryBankId, out var memBankData))
            {
                memBankData = new Dictionary<int,byte>();
                _memoryBankMockData[memoryBankId] = memBankData;
            }

            // addr is a ushort, so it wraps after 65535: a 2-byte write at 65535 stores to 65535
            // and 0.
            var addr = address;
            if (data != null)
            {
                foreach (var value in data)
                {
                    memBankData[addr] = value;
                    addr++;
                }
            }
        }

        public byte[] GetMockedMemoryBankData(CommunicationMessage message)
        {
            // The array starts zeroed, so unknown banks and unwritten addresses read as 0.
            // Example: if a bank holds only address 10 = AA, a read at 9 for 3 bytes gives
            // 00-AA-00.
            var data = new byte[message.NrOfBytes];

            if (_memoryBankMockData.TryGetValue(message.DC, out var memoryBank))
            {
                int addr = message.Addr;
                for (var i = 0; i < message.NrOfBytes; i++)
                {
                    if (memoryBank.TryGetValue(addr, out var value))
                    {
                        data[i] = value;
                        // Result is set only when a stored byte is found; a read that finds none
                        // leaves Result as it was.
                        message.Result = Result.Ok;
                    }

                    addr++;
                }
            }
            return data;
        }
    }
}
