/*
 * One traceability entry: programmer and interface ids, a user id, a four-part programmer version
 * and a session timestamp, each defaulting to zero.
 */
namespace FeaturesHandler
{
    public class TraceabilityRecord
    {
        public int ProgrammerId { get; set; } = 0;
        public int InterfaceId { get; set; } = 0;
        public long UserId { get; set; } = 0;

        public int ProgrammerVersionMajor { get; set; } = 0;
        public int ProgrammerVersionMinor { get; set; } = 0;
        public int ProgrammerVersionMicro { get; set; } = 0;
        public int ProgrammerVersionUpdate { get; set; } = 0;

        public int SessionTimeStamp { get; set; } = 0;
    }
}
