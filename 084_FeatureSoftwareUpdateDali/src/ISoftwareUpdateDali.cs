using System;
using NetworkLayout;
using SoftwareUpdateInterface;

namespace FeatureSoftwareUpdateDali
{
    /// <summary>
    /// Script side of the DALI remote software update: the calls the data handler queues.
    /// </summary>
    public interface ISoftwareUpdateDaliScript
    {
        void ReadUpdateParams(NetworkNode node);
        void ReadStatusRegister(NetworkNode node);
        void ReadUpdateStatus(NetworkNode node, ushort numberOfPackets);
        void WriteSwImageVersion(NetworkNode node, byte[] uuType, byte[] hwVersion, byte[] swVersion);
        void WriteTransferFile(NetworkNode node, ushort numberOfPackets, byte[] fileId);
        void WriteTransferPacket(NetworkNode node, ushort packetId, byte[] data, ushort crc, byte[] fileId);
        void WriteSwitchToNewImage(NetworkNode node, byte[] fileId);
    }

    /// <summary>
    /// Device side of the DALI remote software update: the values written with the update commands.
    /// </summary>
    public interface ISoftwareUpdateDaliDevice : IUpdateDevice
    {
        byte[] UuType { get; set; }
        byte[] HwVersion { get; set; }
        byte[] SwVersion { get; set; }
        byte[] FileId { get; set; }
        UInt16 PacketId { get; set; }
        UInt16 Crc { get; set; }
        byte[] TransferDataBytes { get; set; }
    }
}
