// Stand-in for the USB DALI interface library (IOLab.Dali / DraviRix.Dali): the interface (IDali),
// DALI command objects that send forward frames on the simulated bus and read the backward frames,
// helpers, the interface factory and the commissioning routine. Only the members EVDARIA calls.
using System;
using System.Collections.Generic;
using System.Linq;
using IOLab.Generic;
using IOLab.Simulation;

namespace IOLab.Dali
{
    public enum DaliResults
    {
        OK = 0,
        Ok = OK,
        ReceiveSucces = OK,
        Fail = 1,
        NoDataAvail = 2,
        NoData = NoDataAvail,
        NoAnswer = NoDataAvail,
        /// <summary>Several devices answered with different bytes (garbled backward frame).</summary>
        Error = 3,
        /// <summary>Another sender on the bus collided with the forward frame.</summary>
        Collision = 4,
        GenericError = 5,
        Timeout = 6,
    }

    public enum BusResults
    {
        OK,
        Fail,
    }

    public enum BusStatus
    {
        Stopped,
        Started,
        Sniffing,
    }

    public enum DaliObjectType
    {
        DirectArcPower,
        Command,
        Query,
        SpecialCommand,
        SpecialQuery,
    }

    /// <summary>Opcodes of the DaliBuster2 module.</summary>
    public enum OpCode : byte
    {
        Status = 0x90,
    }

    public enum DaliModuleExtendedResultCommandFlags : byte
    {
        None = 0,
        OneByte = 1,
    }

    public interface IDali
    {
        BusResults Start();
        BusResults Stop();
        BusStatus BusStatus { get; }
        string ResourceDescription { get; }
    }

    /// <summary>
    /// An interface unit on the simulated bus; the command objects send their frames through it.
    /// </summary>
    public abstract class DaliBase : IDali
    {
        /// <summary>The bus this interface was opened on (kept when the settings file changes later).</summary>
        internal SimulatedBus Bus { get; } = SimulatedBus.Current;

        public BusStatus BusStatus { get; protected set; } = BusStatus.Stopped;

        public abstract string ResourceDescription { get; }

        internal abstract InterfaceUnit Unit { get; }

        public virtual BusResults Start()
        {
            if (Unit == null)
            {
                Logger.Instance.Log(Severity.Error, ResourceDescription, "Interface not found");
                return BusResults.Fail;
            }
            BusStatus = BusStatus.Started;
            Logger.Instance.Log(Severity.Info, ResourceDescription, "Started");
            return BusResults.OK;
        }

        public virtual BusResults Stop()
        {
            BusStatus = BusStatus.Stopped;
            return BusResults.OK;
        }

        internal DaliResults Transmit(byte address, byte data, bool twice, out List<byte> answers)
        {
            answers = new List<byte>();
            var unit = Unit;
            if (BusStatus == BusStatus.Stopped || unit == null || !unit.PowerOn)
            {
                return DaliResults.Fail;
            }
            answers = Bus.Exchange(address, data, twice);
            return DaliResults.OK;
        }
    }

    public interface IDaliObject
    {
        byte Address { get; set; }
        byte Opcode { get; set; }
        byte Value { get; }
        bool Query { get; }
        DaliObjectType Type { get; }
        DaliCommands Command { get; }
        DaliResults Read(IDali dali, bool retry);
        DaliResults Read(IDali dali, int retries);
        DaliResults Write(IDali dali);
    }

    /// <summary>
    /// A DALI command. Address is the frame address byte (the selector bit is set by the command
    /// type); Opcode is the data byte of special commands and direct arc power, and for PROGRAM and
    /// VERIFY SHORT ADDRESS the plain short address (0..63, 0xFF = none). Value is the answer; for
    /// QUERY SHORT ADDRESS the plain short address.
    /// </summary>
    public class DaliObjectBase : IDaliObject
    {
        /// <summary>Address given to new command objects.</summary>
        public static byte DefaultAddress { get; set; } = 0xFF;

        public DaliObjectBase(DaliCommands command)
        {
            Command = command;
            Address = DefaultAddress;
        }

        public byte Address { get; set; }
        public byte Opcode { get; set; }
        public byte Value { get; private set; }
        public DaliCommands Command { get; }

        private bool Special => (int)Command >= 0x100;

        public DaliObjectType Type
        {
            get
            {
                if (Command == DaliCommands.DIRECT_ARC_POWER_CONTROL) return DaliObjectType.DirectArcPower;
                if (Special) return Query ? DaliObjectType.SpecialQuery : DaliObjectType.SpecialCommand;
                return Query ? DaliObjectType.Query : DaliObjectType.Command;
            }
        }

        public bool Query
        {
            get
            {
                switch (Command)
                {
                    case DaliCommands.COMPARE:
                    case DaliCommands.VERIFY_SHORT_ADDRESS:
                    case DaliCommands.QUERY_SHORT_ADDRESS:
                    case DaliCommands.WRITE_MEMORY_LOCATION:
                        return true;
                }
                return (int)Command >= 0x90 && (int)Command <= 0xFF;
            }
        }

        private bool SendTwice =>
            ((int)Command >= 0x20 && (int)Command <= 0x81) ||
            Command == DaliCommands.INITIALISE || Command == DaliCommands.RANDOMISE;

        private void Frame(out byte address, out byte data)
        {
            if (Special)
            {
                address = (byte)(0xA1 + 2 * ((int)Command - 0x100));
                data = Opcode;
                if ((Command == DaliCommands.PROGRAM_SHORT_ADDRESS || Command == DaliCommands.VERIFY_SHORT_ADDRESS) && Opcode != 0xFF)
                    data = (byte)((Opcode << 1) | 1);
            }
            else if (Command == DaliCommands.DIRECT_ARC_POWER_CONTROL)
            {
                address = (byte)(Address & 0xFE);
                data = Opcode;
            }
            else
            {
                address = (byte)(Address | 0x01);
                data = (byte)Command;
            }
        }

        public DaliResults Read(IDali dali, bool retry)
        {
            return Read(dali, retry ? 1 : 0);
        }

        public DaliResults Read(IDali dali, int retries)
        {
            var result = DaliResults.Fail;
            for (var attempt = 0; attempt <= retries; attempt++)
            {
                result = Exchange(dali, out var answers);
                if (result != DaliResults.OK) continue;
                if (answers.Count == 0) return DaliResults.NoDataAvail;
                var value = answers.Aggregate((a, b) => (byte)(a | b));
                Value = Command == DaliCommands.QUERY_SHORT_ADDRESS && value != 0xFF ? (byte)(value >> 1) : value;
                return answers.All(a => a == answers[0]) ? DaliResults.OK : DaliResults.Error;
            }
            return result;
        }

        public DaliResults Write(IDali dali)
        {
            return Exchange(dali, out _);
        }

        private DaliResults Exchange(IDali dali, out List<byte> answers)
        {
            answers = new List<byte>();
            if (!(dali is DaliBase bus)) return DaliResults.Fail;
            Frame(out var address, out var data);
            return bus.Transmit(address, data, SendTwice, out answers);
        }
    }

    internal sealed class DaliObject : DaliObjectBase
    {
        public DaliObject(DaliCommands command) : base(command) { }
    }

    public class Dali_TERMINATE : DaliObjectBase { public Dali_TERMINATE() : base(DaliCommands.TERMINATE) { } }
    public class Dali_INITIALISE : DaliObjectBase { public Dali_INITIALISE() : base(DaliCommands.INITIALISE) { } }
    public class Dali_RANDOMISE : DaliObjectBase { public Dali_RANDOMISE() : base(DaliCommands.RANDOMISE) { } }
    public class Dali_SEARCH_ADDRESS_H : DaliObjectBase { public Dali_SEARCH_ADDRESS_H() : base(DaliCommands.SEARCH_ADDRESS_H) { } }
    public class Dali_SEARCH_ADDRESS_M : DaliObjectBase { public Dali_SEARCH_ADDRESS_M() : base(DaliCommands.SEARCH_ADDRESS_M) { } }
    public class Dali_SEARCH_ADDRESS_L : DaliObjectBase { public Dali_SEARCH_ADDRESS_L() : base(DaliCommands.SEARCH_ADDRESS_L) { } }
    public class Dali_COMPARE : DaliObjectBase { public Dali_COMPARE() : base(DaliCommands.COMPARE) { } }
    public class Dali_WITHDRAW : DaliObjectBase { public Dali_WITHDRAW() : base(DaliCommands.WITHDRAW) { } }
    public class Dali_PROGRAM_SHORT_ADDRESS : DaliObjectBase { public Dali_PROGRAM_SHORT_ADDRESS() : base(DaliCommands.PROGRAM_SHORT_ADDRESS) { } }
    public class Dali_VERIFY_SHORT_ADDRESS : DaliObjectBase { public Dali_VERIFY_SHORT_ADDRESS() : base(DaliCommands.VERIFY_SHORT_ADDRESS) { } }
    public class Dali_QUERY_SHORT_ADDRESS : DaliObjectBase { public Dali_QUERY_SHORT_ADDRESS() : base(DaliCommands.QUERY_SHORT_ADDRESS) { } }
    public class Dali_QUERY_RANDOM_ADDRESS_H : DaliObjectBase { public Dali_QUERY_RANDOM_ADDRESS_H() : base(DaliCommands.QUERY_RANDOM_ADDRESS_H) { } }
    public class Dali_QUERY_RANDOM_ADDRESS_M : DaliObjectBase { public Dali_QUERY_RANDOM_ADDRESS_M() : base(DaliCommands.QUERY_RANDOM_ADDRESS_M) { } }
    public class Dali_QUERY_RANDOM_ADDRESS_L : DaliObjectBase { public Dali_QUERY_RANDOM_ADDRESS_L() : base(DaliCommands.QUERY_RANDOM_ADDRESS_L) { } }
    public class Dali_DATA_TRANSFER_REGISTER : DaliObjectBase { public Dali_DATA_TRANSFER_REGISTER() : base(DaliCommands.DATA_TRANSFER_REGISTER) { } }
    public class Dali_DTR0 : DaliObjectBase { public Dali_DTR0() : base(DaliCommands.DATA_TRANSFER_REGISTER) { } }
    public class Dali_DATA_TRANSFER_REGISTER_1 : DaliObjectBase { public Dali_DATA_TRANSFER_REGISTER_1() : base(DaliCommands.DATA_TRANSFER_REGISTER_1) { } }
    public class Dali_DATA_TRANSFER_REGISTER_2 : DaliObjectBase { public Dali_DATA_TRANSFER_REGISTER_2() : base(DaliCommands.DATA_TRANSFER_REGISTER_2) { } }
    public class Dali_SET_SHORT_ADDRESS : DaliObjectBase { public Dali_SET_SHORT_ADDRESS() : base(DaliCommands.SET_SHORT_ADDRESS) { } }
    public class Dali_STORE_DTR_AS_SHORT_ADDRESS : DaliObjectBase { public Dali_STORE_DTR_AS_SHORT_ADDRESS() : base(DaliCommands.SET_SHORT_ADDRESS) { } }
    public class Dali_READ_MEMORY_LOCATION : DaliObjectBase { public Dali_READ_MEMORY_LOCATION() : base(DaliCommands.READ_MEMORY_LOCATION) { } }
    public class Dali_ENABLE_WRITE_MEMORY : DaliObjectBase { public Dali_ENABLE_WRITE_MEMORY() : base(DaliCommands.ENABLE_WRITE_MEMORY) { } }
    public class Dali_WRITE_MEMORY_LOCATION : DaliObjectBase { public Dali_WRITE_MEMORY_LOCATION() : base(DaliCommands.WRITE_MEMORY_LOCATION) { } }
    public class Dali_QUERY_CONTROL_GEAR : DaliObjectBase { public Dali_QUERY_CONTROL_GEAR() : base(DaliCommands.QUERY_CONTROL_GEAR) { } }
    public class Dali_QUERY_MISSING_SHORT_ADDRESS : DaliObjectBase { public Dali_QUERY_MISSING_SHORT_ADDRESS() : base(DaliCommands.QUERY_MISSING_SHORT_ADDRESS) { } }
    public class Dali_RESET : DaliObjectBase { public Dali_RESET() : base(DaliCommands.RESET) { } }

    public static class DaliUtils
    {
        public static IDaliObject Convert(string name)
        {
            return Enum.TryParse(name, out DaliCommands command) ? Convert(command) : null;
        }

        public static IDaliObject Convert(DaliCommands command)
        {
            return Enum.IsDefined(typeof(DaliCommands), command) ? new DaliObject(command) : null;
        }

        /// <summary>Decodes a forward frame (address byte, data byte) into a command object.</summary>
        public static IDaliObject Convert(byte address, byte data)
        {
            IDaliObject obj;
            if (address >= 0xA1 && address <= 0xCB && (address & 0x01) == 1)
                obj = Convert((DaliCommands)(0x100 + (address - 0xA1) / 2));
            else if ((address & 0x01) == 0)
                obj = Convert(DaliCommands.DIRECT_ARC_POWER_CONTROL);
            else
                obj = Convert((DaliCommands)data);
            if (obj == null) return null;
            obj.Address = address;
            obj.Opcode = data;
            return obj;
        }

        public static IDaliObject SetOpcode(IDaliObject obj, byte opcode)
        {
            obj.Opcode = opcode;
            return obj;
        }

        public static IDaliObject SetAddress(IDaliObject obj, byte address)
        {
            obj.Address = address;
            return obj;
        }

        public static bool GetDaliAddress(IDaliObject obj, ref DaliAddress address)
        {
            if (obj.Type == DaliObjectType.SpecialCommand || obj.Type == DaliObjectType.SpecialQuery) return false;
            address = (DaliAddress)(obj.Address & 0xFE);
            return true;
        }
    }

    public sealed class DaliFactory
    {
        public static DaliFactory Instance { get; } = new DaliFactory();

        /// <summary>
        /// Opens the interface named "&lt;type&gt;" or "&lt;type&gt; - &lt;port&gt;" (also "&lt;type&gt;:&lt;port&gt;").
        /// Only DaliBuster2 units of the simulated bus exist; other types give null.
        /// </summary>
        public IDali GetIDali(string resource)
        {
            if (string.IsNullOrWhiteSpace(resource)) return null;
            var parts = resource.Split(new[] { " - ", ":" }, 2, StringSplitOptions.None);
            if (parts[0].Trim() != "DaliBuster2") return null;
            var bus = SimulatedBus.Current;
            InterfaceUnit unit = parts.Length > 1 && int.TryParse(parts[1].Trim(), out var id) ? bus.Unit(id) : bus.Units.FirstOrDefault();
            return unit == null ? null : new DaliBuster2.DaliBuster2Dali(unit.Id);
        }
    }

    public class CommissioningEventArgs : EventArgs
    {
        public DaliAddress LastDaliAddressFound { get; set; }
        public int NumberOfFoundDevices { get; set; }
    }

    /// <summary>Commissioning by random address (IEC 62386-102 search) over an IDali.</summary>
    public class DaliFunctional
    {
        private readonly IDali _dali;

        public DaliFunctional(IDali dali)
        {
            _dali = dali;
        }

        public event EventHandler<CommissioningEventArgs> CommissioningStatusEvent;

        /// <summary>
        /// Gives every gear taking part a free short address. resetShortAddresses: all gear take part
        /// and lose their address first; otherwise only gear without a short address take part and
        /// addresses in use are kept. manualMode is accepted and runs like automatic mode here.
        /// verify: each programmed address is confirmed with VERIFY SHORT ADDRESS.
        /// </summary>
        public DaliResults StartCommissioning(bool resetShortAddresses, bool manualMode, bool verify, ref DaliAddress[] list)
        {
            var found = new List<DaliAddress>();
            var used = new HashSet<byte>();
            if (resetShortAddresses)
            {
                DaliUtils.SetOpcode(new Dali_DTR0(), 0xFF).Write(_dali);
                var clear = DaliUtils.SetAddress(new Dali_SET_SHORT_ADDRESS(), 0xFF).Write(_dali);
                if (clear != DaliResults.OK) return clear;
            }
            else
            {
                for (byte a = 0; a < 64; a++)
                {
                    var r = DaliUtils.SetAddress(new Dali_QUERY_CONTROL_GEAR(), (byte)(a << 1)).Read(_dali, 0);
                    if (r == DaliResults.Fail) return r;
                    if (r == DaliResults.OK || r == DaliResults.Error) used.Add(a);
                }
            }

            new Dali_TERMINATE().Write(_dali);
            DaliUtils.SetOpcode(new Dali_INITIALISE(), resetShortAddresses ? (byte)0x00 : (byte)0xFF).Write(_dali);
            new Dali_RANDOMISE().Write(_dali);

            while (true)
            {
                if (!Search(out var random)) break;
                var next = Enumerable.Range(0, 64).Select(a => (byte)a).Where(a => !used.Contains(a)).Cast<byte?>().FirstOrDefault();
                if (next == null) break;

                SetSearchAddress(random);
                DaliUtils.SetOpcode(new Dali_PROGRAM_SHORT_ADDRESS(), next.Value).Write(_dali);
                var query = new Dali_QUERY_SHORT_ADDRESS();
                var ok = query.Read(_dali, 0) == DaliResults.OK && query.Value == next.Value;
                if (ok && verify)
                    ok = DaliUtils.SetOpcode(new Dali_VERIFY_SHORT_ADDRESS(), next.Value).Read(_dali, 0) == DaliResults.OK;
                new Dali_WITHDRAW().Write(_dali);
                if (!ok) continue;

                used.Add(next.Value);
                var address = (DaliAddress)(next.Value << 1);
                found.Add(address);
                CommissioningStatusEvent?.Invoke(this, new CommissioningEventArgs { LastDaliAddressFound = address, NumberOfFoundDevices = found.Count });
            }

            new Dali_TERMINATE().Write(_dali);
            list = found.ToArray();
            return DaliResults.OK;
        }

        private void SetSearchAddress(uint address)
        {
            DaliUtils.SetOpcode(new Dali_SEARCH_ADDRESS_H(), (byte)(address >> 16)).Write(_dali);
            DaliUtils.SetOpcode(new Dali_SEARCH_ADDRESS_M(), (byte)(address >> 8)).Write(_dali);
            DaliUtils.SetOpcode(new Dali_SEARCH_ADDRESS_L(), (byte)address).Write(_dali);
        }

        /// <summary>Binary search for the lowest random address still answering COMPARE.</summary>
        private bool Search(out uint random)
        {
            uint low = 0, high = 0xFFFFFF;
            random = high;
            SetSearchAddress(high);
            if (new Dali_COMPARE().Read(_dali, 0) == DaliResults.NoDataAvail) return false;
            while (low < high)
            {
                var mid = (low + high) / 2;
                SetSearchAddress(mid);
                var r = new Dali_COMPARE().Read(_dali, 0);
                if (r == DaliResults.Fail) return false;
                if (r == DaliResults.NoDataAvail) low = mid + 1; else high = mid;
            }
            random = low;
            return true;
        }
    }
}
