using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Traceability;
using Utility;

namespace Scheduler
{
    /// <summary>
    /// Run state of a ScheduleExecutor. The scheduler activities name the idle state Idle.
    /// </summary>
    public enum ScheduleExecutorState
    {
        NotRunning,
        Running,
        Paused,
        Idle = NotRunning,
    }

    /// <summary>
    /// Runs a schedule on the devices of the current network, one item after the other on its own
    /// thread: commands are sent (queries read, others write their data), memory bank items read or
    /// write a data container, and loop pairs repeat what they enclose MaxCount times (0: until
    /// stopped). A traceability session is opened on the selected device before the first item.
    /// </summary>
    public class ScheduleExecutor
    {
        private const string QUERY_COMMAND_TYPE = "Query";
        private const string COLUMN_ID = "Cmd";
        private const string COLUMN_NAME = "Name";
        private const string COLUMN_TYPE = "Type";

        private readonly ICommunicationManager _commManager;
        private readonly IDeviceLayer _devLayer;
        private readonly ITraceabilityController _traceabilityController;
        private readonly ManualResetEvent _running = new ManualResetEvent(true);
        private readonly AutoResetEvent _replied = new AutoResetEvent(false);
        private ScheduleExecutorState _state;
        private CommunicationMessage _reply;
        private NetworkNode _startNode;
        private volatile bool _stopRequested;

        public ScheduleExecutor(ICommunicationManager commManager, IDeviceLayer devLayer, ITraceabilityController traceabilityController)
        {
            _commManager = commManager;
            _devLayer = devLayer;
            _traceabilityController = traceabilityController;
        }

        public event EventHandler ScheduleStateChanged;

        public event EventHandler<ScheduleItemExecutedEventArgs> ScheduleItemExecuted;

        public event EventHandler SelectedItemChanged;

        public event EventHandler<ScheduleStoppedEventArgs> ScheduleErrorMessage;

        public Schedule Schedule { get; set; }

        public ScheduleExecutorState State
        {
            get { return _state; }
            private set
            {
                _state = value;
                ScheduleStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The item being executed (or last executed).
        /// </summary>
        public ScheduleItem CurrentSelectedItem { get; private set; }

        public Commands GetCommands => _commManager.GetCommands(_commManager.CurrentCommType);

        /// <summary>
        /// The command types in the order they first appear in the command table.
        /// </summary>
        public List<string> GetTypeList => CommandRows().Select(row => row[COLUMN_TYPE].ToString()).Distinct().ToList();

        /// <summary>
        /// Command id to command name; null when the current interface has no command table.
        /// </summary>
        public Dictionary<int, string> CommandsDictionary()
        {
            var table = GetCommands?.CommandsTable;
            if (table == null)
            {
                return null;
            }

            var commands = new Dictionary<int, string>();
            foreach (DataRow row in table.Rows)
            {
                commands[Convert.ToInt32(row[COLUMN_ID])] = row[COLUMN_NAME].ToString();
            }

            return commands;
        }

        public List<int> GetCommandIds(string commandType)
        {
            return CommandRows().Where(row => row[COLUMN_TYPE].ToString() == commandType)
                .Select(row => Convert.ToInt32(row[COLUMN_ID])).ToList();
        }

        /// <summary>
        /// The addresses of the devices on the current network.
        /// </summary>
        public List<string> DeviceAddresses()
        {
            var root = _commManager.GetNetworkLayout(_commManager.CurrentCommType)?.Root;
            return root == null ? new List<string>() : root.Nodes.Select(node => node.Address.ToString()).ToList();
        }

        /// <summary>
        /// Starts the schedule on the given node (the node items without an address of their own
        /// go to). Does nothing while a schedule runs.
        /// </summary>
        public void Start(NetworkNode node)
        {
            if (State != ScheduleExecutorState.NotRunning)
            {
                return;
            }

            if (Schedule == null)
            {
                throw new ArgumentNullException(nameof(Schedule));
            }

            _startNode = node;
            _stopRequested = false;
            _running.Set();
            State = ScheduleExecutorState.Running;
            _traceabilityController.SessionStarted += TraceabilitySessionStarted;
            _traceabilityController.StartSession(_devLayer?.SelectedDevice, TraceabilityProgrammerType.MultiOneEngineeringScheduler, false);
        }

        public void Stop()
        {
            _stopRequested = true;
            _running.Set();
            _replied.Set();
        }

        public void Pause()
        {
            if (State != ScheduleExecutorState.Running)
            {
                return;
            }

            _running.Reset();
            State = ScheduleExecutorState.Paused;
        }

        public void Resume()
        {
            if (State != ScheduleExecutorState.Paused)
            {
                return;
            }

            State = ScheduleExecutorState.Running;
            _running.Set();
        }

        private IEnumerable<DataRow> CommandRows()
        {
            var table = GetCommands?.CommandsTable;
            return table == null ? Enumerable.Empty<DataRow>() : table.Rows.Cast<DataRow>();
        }

        private void TraceabilitySessionStarted(object sender, TraceabilitySessionEventArgs e)
        {
            _traceabilityController.SessionStarted -= TraceabilitySessionStarted;
            if (!e.Success)
            {
                StopWithError(SchedulerResources.LocalizedText04);
                return;
            }

            new Thread(Run) { IsBackground = true, Name = nameof(ScheduleExecutor) }.Start();
        }

        private void Run()
        {
            var items = Schedule.ScheduleItems.ToList();
            var index = 0;
            try
            {
                while (index < items.Count)
                {
                    _running.WaitOne();
                    if (_stopRequested)
                    {
                        break;
                    }

                    var item = items[index];
                    CurrentSelectedItem = item;
                    SelectedItemChanged?.Invoke(this, EventArgs.Empty);
                    index = Execute(items, index);
                }
            }
            catch (Exception ex)
            {
                StopWithError(ex.Message);
                return;
            }

            State = ScheduleExecutorState.NotRunning;
        }

        /// <summary>
        /// Executes the item at index and returns the index of the next item.
        /// </summary>
        private int Execute(List<ScheduleItem> items, int index)
        {
            switch (items[index])
            {
                case BeginForItem beginFor:
                    beginFor.CurrCount = 0;
                    return index + 1;
                case EndForItem _:
                    var beginIndex = MatchingBeginIndex(items, index);
                    var begin = (BeginForItem)items[beginIndex];
                    begin.CurrCount++;
                    return begin.MaxCount == 0 || begin.CurrCount < begin.MaxCount ? beginIndex + 1 : index + 1;
                case CmdItem command:
                    ExecuteCommand(command);
                    return index + 1;
                case DcItem dataContainer:
                    ExecuteDataContainer(dataContainer);
                    return index + 1;
                default:
                    return index + 1;
            }
        }

        private static int MatchingBeginIndex(List<ScheduleItem> items, int endIndex)
        {
            var depth = 0;
            for (var i = endIndex - 1; i >= 0; i--)
            {
                if (items[i] is EndForItem)
                {
                    depth++;
                }
                else if (items[i] is BeginForItem)
                {
                    if (depth == 0)
                    {
                        return i;
                    }

                    depth--;
                }
            }

            throw new InvalidOperationException(SchedulerResources.LocalizedText31);
        }

        private void ExecuteCommand(CmdItem item)
        {
            var commandType = CommandRows().Where(row => Convert.ToInt32(row[COLUMN_ID]) == item.CmdId)
                .Select(row => row[COLUMN_TYPE].ToString()).FirstOrDefault() ?? string.Empty;
            var node = TargetNode(item);
            var sendTime = SendTime(item);
            if (commandType == QUERY_COMMAND_TYPE)
            {
                _commManager.CmdRead(node, new[] { item.CmdId }, sendTime, OnReply, null);
            }
            else
            {
                _commManager.CmdWrite(node, new[] { item.CmdId }, item.DataArray, sendTime, OnReply, null);
            }

            var reply = WaitForReply(item, sendTime);
            ScheduleItemExecuted?.Invoke(this, new ScheduleItemExecutedEventArgs(commandType, item.CmdName, item.CmdId, reply?.Data, reply?.Result ?? Result.Timeout));
        }

        private void ExecuteDataContainer(DcItem item)
        {
            var node = TargetNode(item);
            var sendTime = SendTime(item);
            if (item.Write)
            {
                var data = string.IsNullOrEmpty(item.Data) ? new byte[0] : item.Data.Split(' ').Select(byte.Parse).ToArray();
                _commManager.DataContainerWrite(node, item.DC, item.Addr, data, sendTime, OnReply, null);
            }
            else
            {
                _commManager.DataContainerRead(node, item.DC, item.Addr, item.NrOfBytes, sendTime, OnReply, null);
            }

            var reply = WaitForReply(item, sendTime);
            ScheduleItemExecuted?.Invoke(this, new ScheduleItemExecutedEventArgs(string.Empty, item.ToString(), -1, reply?.Data, reply?.Result ?? Result.Timeout));
        }

        private static DateTime SendTime(ScheduleItem item)
        {
            return item.UseStartTime ? item.StartTime : DateTime.Now;
        }

        private void OnReply(CommunicationMessage message)
        {
            _reply = message;
            _replied.Set();
        }

        /// <summary>
        /// Waits TimeOut milliseconds past the send time for the reply and keeps its outcome in the
        /// item's Response; null when none came (or the schedule was stopped).
        /// </summary>
        private CommunicationMessage WaitForReply(ScheduleItem item, DateTime sendTime)
        {
            var wait = sendTime - DateTime.Now + TimeSpan.FromMilliseconds(item.TimeOut);
            var replied = _replied.WaitOne(wait > TimeSpan.Zero ? wait : TimeSpan.Zero);
            var reply = replied && !_stopRequested ? _reply : null;
            _reply = null;
            if (reply == null)
            {
                item.Response = Result.Timeout.ToString();
                return null;
            }

            item.Response = reply.Result == Result.Success && reply.Data != null
                ? Conversion.ParseByteArrayToHexString(reply.Data)
                : reply.Result.ToString();
            return reply;
        }

        /// <summary>
        /// Items without an address go to the node the schedule was started on.
        /// </summary>
        private NetworkNode TargetNode(ScheduleItem item)
        {
            var root = _commManager.GetNetworkLayout(_commManager.CurrentCommType)?.Root;
            switch (item.AddressType)
            {
                case AddressType.BroadcastAddress:
                    return root;
                case AddressType.GroupAddress:
                    return root.Groups.First(group => group.Address.ToString() == item.Address);
                case AddressType.SpecificAddress:
                    return root.Nodes.First(node => node.Address.ToString() == item.Address);
                default:
                    return _startNode;
            }
        }

        private void StopWithError(string message)
        {
            ScheduleErrorMessage?.Invoke(this, new ScheduleStoppedEventArgs(message));
            State = ScheduleExecutorState.NotRunning;
        }
    }
}
