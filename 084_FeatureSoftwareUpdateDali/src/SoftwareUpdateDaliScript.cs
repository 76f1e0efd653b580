/*
 * Drives a remote software update on a network node by reading and writing fixed memory banks.
 * Each public method clears its result table in FeatureData and queues a private action through
 * QueueAction with the node and a read or write status. Read actions parse the returned bytes in a
 * callback and add one row to the matching table, with zero defaults when the read fails. Write
 * actions build a payload that starts with the activation byte, then unlock, write and lock the
 * command bank in that order. The status register read and the full update status read both use
 * the same status bank and differ only in how many bytes they fetch.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;
using System.Linq;

namespace FeatureSoftwareUpdateDali
{
    /// <summary>
    /// The tables built in the constructor are the only state shared between the public request
    /// methods and the read callbacks that fill them.
    /// </summary>
    public class SoftwareUpdateDaliScript : FeatureScript, ISoftwareUpdateDaliScript
    {
        /// <summary>
        /// Each bank address below is paired with the offset 0x04 where its payload starts and, for
        /// reads, with the number of bytes fetched.
        /// </summary>
        const ushort MB_SW_UPDATE_PARAMETERS = 0x8E00;
        const byte UPDATE_PARAMS_DATA_ADDR = 0x04;
        const byte UPDATE_PARAMS_DATA_LENGTH = 0x07;
        const ushort MB_VERIFY_SW_IMAGE_COMMAND = 0x8900;
        const byte SW_IMAGE_DATA_ADDR = 0x04;
        const ushort MB_SW_UPDATE_STATUS = 0x8D00;
        const byte STATUS_ADDR = 0x04;
        const byte STATUS_LENGTH = 0x02;
        /// <summary>
        /// Size of the fixed update status header: status, last command, completion flag, four file
        /// id bytes and a two-byte packet count. The packet bitmap starts at this offset.
        /// </summary>
        const byte STATUS_COMPLETE_LENGTH = 0x09;
        const ushort MB_TRANSFER_FILE_COMMAND = 0x8A00;
        const byte TRANSFER_FILE_START_ADDR = 0x04;
        const byte TRANSFER_FILE_MODE_NEW_CMD = 0x00;
        /// <summary>
        /// First byte of every payload built by the four write actions.
        /// </summary>
        const byte ACTIVATED_CMD = 0x01;
        const ushort MB_TRANSFER_PACKET_COMMAND = 0x8B00;
        const byte TRANSFER_PACKET_START_ADDR = 0x04;
        const ushort MB_SWITCH_TO_NEW_IMAGE_COMMAND = 0x8C00;
        const byte IMAGE_START_ADDR = 0x04;
        /// <summary>
        /// Status values for which ReadUpdateStatusBank copies the packet bitmap. Any other status
        /// leaves a single zero byte in its place.
        /// </summary>
        const byte STATUS_NONE = 0x00;
        const byte STATUS_MISSING_PACKET = 0x2A;

        /// <summary>
        /// Creates one DataTable per request type, stored in FeatureData under the table's own
        /// name. The column order here must match the argument order of the Rows.Add calls in the
        /// read callbacks.
        /// </summary>
        public SoftwareUpdateDaliScript(ICommunicationManager commManager) : base(commManager)
        {
            DataTable updateParameters = new DataTable(FeatureSet.RemoteSoftwareUpdate.UpdateParameters);
            updateParameters.Columns.Add(FeatureSet.RemoteSoftwareUpdate.PacketSize, typeof(byte));
            updateParameters.Columns.Add(FeatureSet.RemoteSoftwareUpdate.WaitTimeBetweenPackets, typeof(byte));
            updateParameters.Columns.Add(FeatureSet.RemoteSoftwareUpdate.WaitTimeAfterSwitch, typeof(byte));
            updateParameters.Columns.Add(FeatureSet.RemoteSoftwareUpdate.UuType, typeof(byte[]));
            FeatureData.Add(FeatureSet.RemoteSoftwareUpdate.UpdateParameters, updateParameters);

            DataTable switchToNewImage = new DataTable(FeatureSet.RemoteSoftwareUpdate.SwitchToNewImage);
            switchToNewImage.Columns.Add(FeatureSet.RemoteSoftwareUpdate.FileId, typeof(byte[]));
            FeatureData.Add(FeatureSet.RemoteSoftwareUpdate.SwitchToNewImage, switchToNewImage);

            DataTable transferPacket = new DataTable(FeatureSet.RemoteSoftwareUpdate.TransferPacket);
            transferPacket.Columns.Add(FeatureSet.RemoteSoftwareUpdate.FileId, typeof(byte[]));
            transferPacket.Columns.Add(FeatureSet.RemoteSoftwareUpdate.PacketId, typeof(byte[]));
            transferPacket.Columns.Add(FeatureSet.RemoteSoftwareUpdate.Crc, typeof(byte[]));
            transferPacket.Columns.Add(FeatureSet.RemoteSoftwareUpdate.Data, typeof(byte[]));
            FeatureData.Add(FeatureSet.RemoteSoftwareUpdate.TransferPacket, transferPacket);

            DataTable verifySwImageCommand = new DataTable(FeatureSet.RemoteSoftwareUpdate.VerifySwImageCommand);
            verifySwImageCommand.Columns.Add(FeatureSet.RemoteSoftwareUpdate.ProductId, typeof(int));
            verifySwImageCommand.Columns.Add(FeatureSet.RemoteSoftwareUpdate.HwVersion, typeof(int));
            verifySwImageCommand.Columns.Add(FeatureSet.RemoteSoftwareUpdate.SwVersion, typeof(int));
            FeatureData.Add(FeatureSet.RemoteSoftwareUpdate.VerifySwImageCommand, verifySwImageCommand);

            DataTable updateStatus = new DataTable(FeatureSet.RemoteSoftwareUpdate.UpdateStatus);
            updateStatus.Columns.Add(FeatureSet.RemoteSoftwareUpdate.Status, typeof(byte));
            updateStatus.Columns.Add(FeatureSet.RemoteSoftwareUpdate.LastPerformedCommand, typeof(byte));
            updateStatus.Columns.Add(FeatureSet.RemoteSoftwareUpdate.FileTransferComplete, typeof(byte));
            updateStatus.Columns.Add(FeatureSet.RemoteSoftwareUpdate.FileId, typeof(byte[]));
            updateStatus.Columns.Add(FeatureSet.RemoteSoftwareUpdate.NumberOfPackets, typeof(ushort));
            updateStatus.Columns.Add(FeatureSet.RemoteSoftwareUpdate.PacketStatusBytes, typeof(byte[]));
            FeatureData.Add(FeatureSet.RemoteSoftwareUpdate.UpdateStatus, updateStatus);

            DataTable statusRegister = new DataTable(FeatureSet.RemoteSoftwareUpdate.StatusRegister);
            statusRegister.Columns.Add(FeatureSet.RemoteSoftwareUpdate.Status, typeof(byte));
            statusRegister.Columns.Add(FeatureSet.RemoteSoftwareUpdate.LastPerformedCommand, typeof(byte));
            FeatureData.Add(FeatureSet.RemoteSoftwareUpdate.StatusRegister, statusRegister);

            DataTable transferFile = new DataTable(FeatureSet.RemoteSoftwareUpdate.TransferFile);
            transferFile.Columns.Add(FeatureSet.RemoteSoftwareUpdate.FileId, typeof(byte[]));
            transferFile.Columns.Add(FeatureSet.RemoteSoftwareUpdate.NumberOfPackets, typeof(byte[]));
            FeatureData.Add(FeatureSet.RemoteSoftwareUpdate.TransferFile, transferFile);
        }

        public void ReadUpdateParams(NetworkNode node)
        {
            // Clearing before queueing stops rows from piling up across calls, because the
            // callback appends one row per read.
            FeatureData[FeatureSet.RemoteSoftwareUpdate.UpdateParameters].Clear();
            QueueAction(() => { ReadParameterBank(node); }, FeatureSet.RemoteSoftwareUpdate.UpdateParameters,
                    ReadWriteStatus.READ, node);
        }

        public void ReadStatusRegister(NetworkNode node)
        {
            FeatureData[FeatureSet.RemoteSoftwareUpdate.StatusRegister].Clear();
            QueueAction(() => { ReadStatusBank(node); }, FeatureSet.RemoteSoftwareUpdate.StatusRegister,
                    ReadWriteStatus.READ, node);
        }

        /// <summary>
        /// numberOfPackets only sizes the read. The bitmap length stored in the table comes from
        /// the packet count that the node reports.
        /// </summary>
        public void ReadUpdateStatus(NetworkNode node, ushort numberOfPackets)
        {
            FeatureData[FeatureSet.RemoteSoftwareUpdate.UpdateStatus].Clear();
            QueueAction(() => { ReadUpdateStatusBank(node, numberOfPackets); }, FeatureSet.RemoteSoftwareUpdate.UpdateStatus,
                    ReadWriteStatus.READ, node);
        }

        /// <summary>
        /// The three arrays are concatenated as given, so their lengths alone define the layout of
        /// the written payload.
        /// </summary>
        public void WriteSwImageVersion(NetworkNode node, byte[] uuType, byte[] hwVersion, byte[] swVersion)
        {
            FeatureData[FeatureSet.RemoteSoftwareUpdate.VerifySwImageCommand].Clear();
            QueueAction(() => { WriteUpdateParameters(uuType, hwVersion, swVersion, node); }, FeatureSet.RemoteSoftwareUpdate.VerifySwImageCommand,
                    ReadWriteStatus.WRITE, node);
        }

        /// <summary>
        /// The packet count is written high byte first and can be read back through the update
        /// status bank.
        /// </summary>
        public void WriteTransferFile(NetworkNode node, ushort numberOfPackets, byte[] fileId)
        {
            FeatureData[FeatureSet.RemoteSoftwareUpdate.TransferFile].Clear();
            QueueAction(() => { InitiateTransferFile(numberOfPackets, fileId, node); }, FeatureSet.RemoteSoftwareUpdate.TransferFile,
                    ReadWriteStatus.WRITE, node);
        }

        public void WriteTransferPacket(NetworkNode node, ushort packetId, byte[] data, ushort crc, byte[] fileId)
        {
            FeatureData[FeatureSet.RemoteSoftwareUpdate.TransferPacket].Clear();
            QueueAction(() => { TransferPacket(packetId, data, crc, fileId, node); }, FeatureSet.RemoteSoftwareUpdate.TransferPacket,
                    ReadWriteStatus.WRITE, node);
        }

        public void WriteSwitchToNewImage(NetworkNode node, byte[] fileId)
        {
            FeatureData[FeatureSet.RemoteSoftwareUpdate.SwitchToNewImage].Clear();
            QueueAction(() => { SwitchToNewImage(fileId, node); }, FeatureSet.RemoteSoftwareUpdate.SwitchToNewImage,
                    ReadWriteStatus.WRITE, node);
        }

        /// <summary>
        /// Returns a new list of the six banks this script touches. The status register read also
        /// uses MB_SW_UPDATE_STATUS, so it needs no entry of its own.
        /// </summary>
        public override List<ushort> UsedMemoryBanks()
        {
            var banks = new List<ushort>() {
                MB_SW_UPDATE_PARAMETERS,
                MB_VERIFY_SW_IMAGE_COMMAND,
                MB_SW_UPDATE_STATUS,
                MB_TRANSFER_FILE_COMMAND,
                MB_TRANSFER_PACKET_COMMAND,
                MB_SWITCH_TO_NEW_IMAGE_COMMAND
            };

            return banks;
        }

        private void ReadParameterBank(NetworkNode node)
        {
            // Reads seven bytes from offset 0x04. Bytes 0 to 2 are the packet size, the wait
            // between packets and the wait after the switch; bytes 3 to 6 are the four uuType
            // bytes.
            ReadMemoryBank(MB_SW_UPDATE_PARAMETERS, UPDATE_PARAMS_DATA_ADDR, UPDATE_PARAMS_DATA_LENGTH, (message) =>
            {
                byte packetSize = 0;
                byte waitTimeBetweenPackets = 0;
                byte waitTimeAfterSwitch = 0;
                byte[] uuType = new byte[4];

                // A row is added even when the read fails, and it then carries the zero defaults
                // and the all-zero uuType array set above.
                if (message.Result == Result.SUCCESS)
                {
                    packetSize = message.Data[0];
                    waitTimeBetweenPackets = message.Data[1];
                    waitTimeAfterSwitch = message.Data[2];
                    uuType[0] = message.Data[3];
                    uuType[1] = message.Data[4];
                    uuType[2] = message.Data[5];
                    uuType[3] = message.Data[6];
                }

                FeatureData[FeatureSet.RemoteSoftwareUpdate.UpdateParameters].Rows.Add(packetSize, waitTimeBetweenPackets, waitTimeAfterSwitch, uuType);
            }, node);
        }

        private void ReadStatusBank(NetworkNode node)
        {
            // Reads only the first two bytes of the status bank: the status and the last performed
            // command. These are the same leading bytes that ReadUpdateStatusBank parses.
            ReadMemoryBank(MB_SW_UPDATE_STATUS, STATUS_ADDR, STATUS_LENGTH, (message) =>
            {
                byte fileState = 0;
                byte lastPerformedCommand = 0;

                if (message.Result == Result.SUCCESS)
                {
                    fileState = message.Data[0];
                    lastPerformedCommand = message.Data[1];
                }

                FeatureData[FeatureSet.RemoteSoftwareUpdate.StatusRegister].Rows.Add(fileState, lastPerformedCommand);
            }, node);
        }

        private void ReadUpdateStatusBank(NetworkNode node, ushort numberOfPackets)
        {
            // Nine fixed header bytes plus one status bit per packet, rounded up. For example, 20
            // packets gives 20 / 8 + 9 = 11.5, so 12 bytes are read: the header plus 3 bitmap
            // bytes.
            // A length above 255 reads the header only, instead of wrapping around in the byte cast.
            int readLength = (int)Math.Ceiling((decimal)numberOfPackets / 8 + STATUS_COMPLETE_LENGTH);
            var packetBytes = (byte)(readLength > byte.MaxValue ? STATUS_COMPLETE_LENGTH : readLength);

            ReadMemoryBank(MB_SW_UPDATE_STATUS, STATUS_ADDR, packetBytes, (message) =>
            {
                byte status = 0;
                byte lastPerformedCommand = 0;
                byte fileTransferComplete = 0;
                byte[] fileId = new byte[4];
                ushort packetCount = 0;
                // This single zero byte remains when the read fails or when the status is not one
                // of the two bitmap statuses.
                byte[] packetStatus = new byte[1];

                if (message.Result == Result.SUCCESS)
                {
                    status = message.Data[0];
                    lastPerformedCommand = message.Data[1];
                    fileTransferComplete = message.Data[2];
                    fileId[0] = message.Data[3];
                    fileId[1] = message.Data[4];
                    fileId[2] = message.Data[5];
                    fileId[3] = message.Data[6];
                    // The packet count is big-endian: bytes 0x01 and 0x2C give 256 + 44 = 300.
                    packetCount = (ushort)((message.Data[7] << 8) + message.Data[8]);

                    if (status == STATUS_NONE || status == STATUS_MISSING_PACKET)
                    {
                        // For example, 20 reported packets need ceil(20 / 8) = 3 bitmap bytes,
                        // which are copied from Data[9] to Data[11].
                        int statusByteCount = (int)Math.Ceiling((decimal)packetCount / 8);
                        // A count whose bitmap and header together need more than 255 bytes gives a
                        // zero length, and so an empty bitmap, matching the header-only read.
                        byte statusLength = (byte)(statusByteCount + STATUS_COMPLETE_LENGTH > byte.MaxValue ? 0 : statusByteCount);

                        packetStatus = new byte[statusLength];
                        for (int index = 0; index < statusLength; index++)
                        {
                            packetStatus[index] = message.Data[index + STATUS_COMPLETE_LENGTH];
                        }
                    }
                }

                FeatureData[FeatureSet.RemoteSoftwareUpdate.UpdateStatus].Rows.Add(status, lastPerformedCommand, fileTransferComplete, fileId, packetCount, packetStatus);
            }, node);
        }

        private void WriteUpdateParameters(byte[] uuType, byte[] hwVersion, byte[] swVersion, NetworkNode node)
        {
            // The payload is the activation byte followed by uuType, hwVersion and swVersion, with
            // no length fields between them.
            byte[] fileStateData = new byte[1] { ACTIVATED_CMD };

            fileStateData = fileStateData.Concat(uuType).Concat(hwVersion).Concat(swVersion).ToArray();
            // Unlock, write and lock run in this order on the same bank, so the bank is locked
            // again after each command.
            UnlockMemoryBank(MB_VERIFY_SW_IMAGE_COMMAND, node);
            WriteMemoryBank(MB_VERIFY_SW_IMAGE_COMMAND, SW_IMAGE_DATA_ADDR, fileStateData, node);
            LockMemoryBank(MB_VERIFY_SW_IMAGE_COMMAND, node);
        }

        private void InitiateTransferFile(ushort numberOfPackets, byte[] fileId, NetworkNode node)
        {
            // A single zero byte appended after the packet count. The payload becomes the
            // activation byte, the file id, two count bytes and then 0x00.
            byte[] writeData = new byte[1];
            byte[] packetCountBytes = BitConverter.GetBytes(numberOfPackets);

            byte[] data = new byte[1] { ACTIVATED_CMD };

            // On a little-endian host BitConverter gives 300 as 2C 01, and reversing it gives 01
            // 2C. This matches the high-byte-first count that ReadUpdateStatusBank decodes.
            Array.Reverse(packetCountBytes);
            data = data.Concat(fileId).Concat(packetCountBytes).Concat(writeData).ToArray();

            UnlockMemoryBank(MB_TRANSFER_FILE_COMMAND, node);
            WriteMemoryBank(MB_TRANSFER_FILE_COMMAND, TRANSFER_FILE_START_ADDR, data, node);
            LockMemoryBank(MB_TRANSFER_FILE_COMMAND, node);
        }

        private void TransferPacket(ushort packetId, byte[] data, ushort CRC, byte[] fileId, NetworkNode node)
        {
            // BitConverter yields each ushort in host byte order.
            byte[] packetIdentifier = BitConverter.GetBytes(packetId);
            byte[] checkSumBytes = BitConverter.GetBytes(CRC);
            byte[] packetData = new byte[1] { ACTIVATED_CMD };

            // Both values are sent high byte first after the reversal. On a little-endian host,
            // packetId 5 goes from 05 00 to 00 05.
            Array.Reverse(packetIdentifier);
            Array.Reverse(checkSumBytes);
            // The payload is the activation byte, the file id, the packet id (2 bytes), the CRC (2
            // bytes), then the packet data. Its length grows with the data, and nothing here
            // checks the data against the packet size read from the parameter bank.
            packetData = packetData.Concat(fileId).Concat(packetIdentifier).Concat(checkSumBytes).Concat(data).ToArray();

            UnlockMemoryBank(MB_TRANSFER_PACKET_COMMAND, node);
            WriteMemoryBank(MB_TRANSFER_PACKET_COMMAND, TRANSFER_PACKET_START_ADDR, packetData, node);
            LockMemoryBank(MB_TRANSFER_PACKET_COMMAND, node);
        }

        private void SwitchToNewImage(byte[] fileId, NetworkNode node)
        {
            // The payload is only the activation byte followed by the file id.
            byte[] writeData = new byte[1] { ACTIVATED_CMD };

            writeData = writeData.Concat(fileId).ToArray();
            UnlockMemoryBank(MB_SWITCH_TO_NEW_IMAGE_COMMAND, node);
            WriteMemoryBank(MB_SWITCH_TO_NEW_IMAGE_COMMAND, IMAGE_START_ADDR, writeData, node);
            LockMemoryBank(MB_SWITCH_TO_NEW_IMAGE_COMMAND, node);
        }
    }
}
