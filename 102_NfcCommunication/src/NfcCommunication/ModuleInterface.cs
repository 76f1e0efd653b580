/*
 * Declares a disposable contract for reading and writing memory banks on network nodes, managing
 * dirty bits and reporting memory bank versions, plus the shared result codes. Most operations
 * return a CommunicationResult, while capability reading reports through the
 * ReadOwpCapabilitiesDone event.
 */
using System;
using System.Collections.Generic;
using NetworkLayout;
using CommLayerInterface;

namespace NfcCommunication
{
    public interface INfcMemoryManager : IDisposable
    {
        event EventHandler<StatusEventArgs> ReadOwpCapabilitiesDone;

        void InitializeCommunication();
        void ReadOwpCapabilities(NetworkNode node, ReadWriteStatus status);
        int? ReadMemoryBankLayout();
        CommunicationResult ReadMemoryBank(NetworkNode node, UInt16 dc, Byte addr, byte numberOfBytes);
        CommunicationResult WriteMemoryBank(NetworkNode node, UInt16 dc, Byte addr, Byte[] data);
        CommunicationResult WriteDirtyBits();
        CommunicationResult SetMultiOneDirtyBits(NetworkNode node, List<UInt16> memorybankIds);
        CommunicationResult UnsetMultiOneDirtyBits(NetworkNode node);
        bool ValidateMultiOneDirtyBytes(NetworkNode node, out List<UInt16> invalidMemorybankIds);
        void SaveWritableMemoryBanks(List<ushort> writableMemoryBanks);
        CommunicationResult GetMemoryBankVersions(NetworkNode node, ushort dc, out byte majorVersion, out byte minorVersion);
    }

    public enum ResultValue
    {
        Success,
        Failed,
        CommunicationError,
        ConnectionError,
        DirtyBitError,
        NoData,
        /// <summary>
        /// Aliases share underlying values: Ok, OK, Successful, RESULT_OK and Valid all equal
        /// Success (0), so comparisons treat them as identical.
        /// </summary>
        Ok = Success,
        OK = Success,
        Successful = Success,
        RESULT_OK = Success,
        Valid = Success,
        UnspecificFailure = Failed,
        NotConnected = ConnectionError,
        DirtyBytes = DirtyBitError,
        /// <summary>
        /// Explicit values continue past NoData (5), so these four never collide with earlier
        /// members or their aliases.
        /// </summary>
        ValueOutOfRangeFailure = 6,
        VerifyFailure = 7,
        Invalid = 8,
        OwpContentCorrupt = 9
    }

}
