using System;

namespace DaliCommunicationModule
{
    /// <summary>
    /// One frame seen on the bus by the sniffer, as the interface driver reports it.
    /// </summary>
    public class SniffingEventArgs : EventArgs
    {
        public string TimeStamp { get; set; }
        public string Data { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string IsAnswer { get; set; }
        public string FrameTimeStamp { get; set; }
        public string CommandId { get; set; }
        public string CommandName { get; set; }
        public string CommandType { get; set; }
        public string CommandAddress { get; set; }
    }

    public static class CommandSpecificationUtilities
    {
        /// <summary>
        /// Outcome of a memory bank read.
        /// </summary>
        public static class ReadResult
        {
            public const CommunicationResult OK = CommunicationResult.Success;
        }
    }
}
