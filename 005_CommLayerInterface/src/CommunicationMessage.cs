/*
 * Describes one message exchanged with a network node: its type, target addresses, payload,
 * timing, outcome and logging position. Helper methods sort a message into the command types or
 * the result-read types. Messages order by ScheduleTime, so a sorted collection puts the earliest
 * scheduled one first.
 */
using System;
using NetworkLayout;
using CommLayerInterface;

namespace CommLayerInterface
{
    public class CommunicationMessage : IComparable
    {

        public MessageType Type { get; set; }
        public NetworkNode Node { get; set; }
        public int[] Cmd { get; set; }
        public UInt16 DC { get; set; }
        public byte Addr { get; set; }
        public byte NrOfBytes { get; set; }
        public string DataType { get; set; }


        public byte[] Data { get; set; } // for writing devices
        
        public DateTime TimeStamp { get; set; }
        public DateTime ScheduleTime { get; set; } 

        public Result Result { get; set; }
        public string ErrorMessage { get; set; }

        // loggingdata
        public Int32 LoggingHistoryOffset { get; set; }
        public byte LoggingNrOfEntries { get; set; }
        public Int32 TransactionId { get; set; }


        /// <summary>
        /// Equality looks only at node address, Addr, Cmd, DC and Type; payload, times, result and
        /// logging fields are ignored, and a non-message argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var cm = obj as CommunicationMessage;
            if (cm == null)
                return false;

            return this.Node.Address==cm.Node.Address &&
                   this.Addr == cm.Addr &&
                   this.Cmd == cm.Cmd &&
                   this.DC == cm.DC &&
                   this.Type == cm.Type;
        }


        /// <summary>
        /// True only for the three result-read types; every other type, including the command
        /// types, gives false.
        /// </summary>
        public bool IsReadMessage()
        {
            if (this.Type == MessageType.NonPollinResultHaveBeenRead
                || this.Type == MessageType.ScheduledResultRead
                || this.Type == MessageType.ResultHaveBeenRead)
                return true;

            return false;
        }

        /// <summary>
        /// True only for the five request types listed; the result-read types give false.
        /// </summary>
        public bool IsCommandMessage()
        {
            if (Type == MessageType.Read) return true;
            if (Type == MessageType.NonPollingRead) return true;
            if (Type == MessageType.Write) return true;
            if (Type == MessageType.WriteNoResponse) return true;
            if (Type == MessageType.ScheduledRead) return true;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Orders by ScheduleTime alone: a later-scheduled message returns 1, an earlier one -1,
        /// and an equal time 0 whatever the other fields. The argument is cast directly, so it must
        /// be a CommunicationMessage.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = (CommunicationMessage)obj;
            if (this.ScheduleTime == other.ScheduleTime)
            {
                return 0;
            }
            if (this.ScheduleTime > other.ScheduleTime)
            {
                return 1;
            }
            return -1;
        }
    }
}
