// Stand-in for the USB DALI interface library (IOLab.DaliBuster2 / DraviRix.DaliBuster2): the DaliBuster2
// USB (HID) unit: its listing, register access (strings, bytes), serial number, bus power switch and the
// frame scope that reports the frames seen on the simulated bus. Only the members EVDARIA calls.
using System;
using System.Collections.Generic;
using System.Linq;
using IOLab.Dali;
using IOLab.Simulation;

namespace IOLab.DaliBuster2
{
    public enum FrameErrors
    {
        None = 0,
        FramingError = 1,
        Collision = 2,
        Timeout = 3,
    }

    public class DaliBuster2Dali : DaliBase
    {
        public DaliBuster2Dali(int deviceId)
        {
            DeviceId = deviceId;
        }

        public int DeviceId { get; }

        public override string ResourceDescription => "DaliBuster2 - " + DeviceId;

        internal override InterfaceUnit Unit => Bus.Unit(DeviceId);
    }

    /// <summary>Register access of one DaliBuster2 unit (group, index, sub-index).</summary>
    public class DaliBuster2CommStack
    {
        private readonly int _id;

        private DaliBuster2CommStack(int id)
        {
            _id = id;
        }

        private InterfaceUnit Unit => SimulatedBus.Current.Unit(_id);

        /// <summary>Units on USB: key = unit id, value = HID description.</summary>
        public static KeyValuePair<int, string>[] GetHidDevices()
        {
            return SimulatedBus.Current.Units.Select(u => new KeyValuePair<int, string>(u.Id, u.Description)).ToArray();
        }

        public static DaliBuster2CommStack Instance(int id)
        {
            return new DaliBuster2CommStack(id);
        }

        /// <summary>Serial number of the unit; null when no such unit is attached.</summary>
        public static string GetSerialNumber(int id)
        {
            return SimulatedBus.Current.Unit(id)?.SerialNumber;
        }

        /// <summary>Switches the DALI bus power supply of the unit; without it no frame reaches the gear.</summary>
        public bool PowerSupply
        {
            get { return Unit?.PowerOn ?? false; }
            set { if (Unit != null) Unit.PowerOn = value; }
        }

        public bool ReadString(byte group, byte index, byte sub, out string value)
        {
            object stored = null;
            var found = Unit != null && Unit.Registers.TryGetValue(InterfaceUnit.Key(group, index, sub), out stored);
            value = found ? stored as string ?? Convert.ToString(stored) : string.Empty;
            return found;
        }

        public bool ReadByte(byte group, byte index, byte sub, out byte value)
        {
            object stored = null;
            var found = Unit != null && Unit.Registers.TryGetValue(InterfaceUnit.Key(group, index, sub), out stored) && stored is uint;
            value = found ? (byte)(uint)stored : (byte)0;
            return found;
        }

        public bool WriteByte(byte group, byte index, byte sub, byte value)
        {
            return Write(group, index, sub, value);
        }

        public bool WriteUInt32(byte group, byte index, byte sub, uint value)
        {
            return Write(group, index, sub, value);
        }

        private bool Write(byte group, byte index, byte sub, uint value)
        {
            if (Unit == null) return false;
            Unit.Registers[InterfaceUnit.Key(group, index, sub)] = value;
            return true;
        }
    }

    public class DaliBuster2
    {
        public DaliBuster2(int deviceId)
        {
            FrameScope = new FrameScope(deviceId);
        }

        public FrameScope FrameScope { get; }
    }

    /// <summary>Records the frames on the bus; each attached reader gets the frames since its last call.</summary>
    public class FrameScope
    {
        private readonly int _deviceId;
        private readonly Dictionary<int, int> _cursors = new Dictionary<int, int>();
        private bool _started;
        private int _nextId = 1;

        internal FrameScope(int deviceId)
        {
            _deviceId = deviceId;
        }

        public void Start()
        {
            if (_started) return;
            _started = true;
            SimulatedBus.Current.StartRecording();
        }

        public int Attach()
        {
            var id = _nextId++;
            _cursors[id] = SimulatedBus.Current.FrameCount;
            return id;
        }

        public DaliFrame[] GetObjects(int id)
        {
            if (!_started || !_cursors.TryGetValue(id, out var cursor)) return new DaliFrame[0];
            var frames = SimulatedBus.Current.FramesSince(ref cursor);
            _cursors[id] = cursor;
            return frames.Select(f => new DaliFrame(f)).ToArray();
        }

        public void Detach(int id)
        {
            _cursors.Remove(id);
        }

        public void Stop()
        {
            if (!_started) return;
            _started = false;
            SimulatedBus.Current.StopRecording();
        }
    }

    public class DaliFrame
    {
        private readonly bool _answer;

        internal DaliFrame(SimulatedFrame frame)
        {
            Data = frame.Data;
            _answer = frame.Answer;
            ErrorCode = frame.ErrorCode;
            Time = frame.Time;
            Timestamp = frame.Timestamp;
        }

        public byte[] Data { get; }
        public int NumberOfBytes => Data.Length;
        public byte Data0 => Data.Length > 0 ? Data[0] : (byte)0;
        public byte Data1 => Data.Length > 1 ? Data[1] : (byte)0;
        public DateTime Time { get; }
        /// <summary>Milliseconds since the bus came up.</summary>
        public ulong Timestamp { get; }
        public int ErrorCode { get; }

        public bool IsAnswer() => _answer;
    }
}
