/*
 * Bundles what an executed command reports to handlers: its type, name and id, the raw data bytes
 * and the Result, all read-only after construction.
 */
using System;
using CommLayerInterface;

namespace Scheduler
{
    public class ScheduleItemExecutedEventArgs : EventArgs
    {
        public ScheduleItemExecutedEventArgs(string cmdType, string cmdName, int cmdId, byte[] data, Result result)
        {
            CmdType = cmdType;
            CmdName = cmdName;
            CmdId = cmdId;
            Data = data;
            Result = result;
        }

        public string CmdType { get; }
        public string CmdName { get; }
        public int CmdId { get; }
        public byte[] Data { get; }
        public Result Result { get; }
    }
}
