/*
 * Holds a device's transfer settings: packet size and two wait values, all given to the
 * constructor, which range 0 to 65535 and 0 to 255. CalculatedNumberOfPackets starts at 0 and
 * changes only when it is assigned.
 */
namespace SoftwareUpdateInterface
{
    public class UpdateParameters
    {
        public UpdateParameters(ushort packetSize, byte waitTimeBetweenPackets, byte waitTimeAfterSwitch)
        {
            PacketSize = packetSize;
            WaitTimeBetweenPackets = waitTimeBetweenPackets;
            WaitTimeAfterSwitch = waitTimeAfterSwitch;
            CalculatedNumberOfPackets = 0;
        }
        public ushort PacketSize { get; set; }
        public byte WaitTimeBetweenPackets { get; set; }
        public byte WaitTimeAfterSwitch { get; set; }
        public ushort CalculatedNumberOfPackets { get; set; }
    }
}
