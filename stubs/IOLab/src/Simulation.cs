// Stand-in for the USB DALI interface library (IOLab.* / DraviRix.*): the simulated DALI bus behind it.
// The bus holds the DaliBuster2 units (HID listing, registers) and the control gear on the line
// (IEC 62386-102 variables: random/search/short address, initialisation state, DTR0-2, groups, levels,
// memory banks as byte arrays). Set up by IOLab.DaliBus.xml beside IOLab.dll, or by the file named in the
// environment variable IOLAB_DALIBUS_CONFIG.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IOLab.Simulation
{
    internal sealed class SimulatedFrame
    {
        public byte[] Data;
        public bool Answer;
        public int ErrorCode;
        public DateTime Time;
        public ulong Timestamp;
    }

    internal sealed class InterfaceUnit
    {
        public int Id;
        public string SerialNumber;
        public string Description;
        public bool PowerOn = true;
        public readonly Dictionary<int, object> Registers = new Dictionary<int, object>();

        public static int Key(byte group, byte index, byte sub) => (group << 16) | (index << 8) | sub;
    }

    internal sealed class SimulatedBus
    {
        public const string ConfigVariable = "IOLAB_DALIBUS_CONFIG";
        public const string ConfigFileName = "IOLab.DaliBus.xml";

        private static readonly object Sync = new object();
        private static SimulatedBus _current;

        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly List<SimulatedFrame> _frames = new List<SimulatedFrame>();
        private int _recorders;

        public string SourcePath;
        public readonly List<InterfaceUnit> Units = new List<InterfaceUnit>();
        public readonly List<ControlGear> Gear = new List<ControlGear>();
        public readonly Random Random;

        private SimulatedBus(int seed)
        {
            Random = seed == 0 ? new Random() : new Random(seed);
        }

        /// <summary>
        /// The bus of the configured settings file; a different file (environment variable changed)
        /// gives a freshly loaded bus, the same file keeps the devices' state.
        /// </summary>
        public static SimulatedBus Current
        {
            get
            {
                lock (Sync)
                {
                    var path = ConfigPath();
                    if (_current == null || !string.Equals(_current.SourcePath, path, StringComparison.Ordinal))
                    {
                        _current = Load(path);
                    }
                    return _current;
                }
            }
        }

        private static string ConfigPath()
        {
            var path = Environment.GetEnvironmentVariable(ConfigVariable);
            if (!string.IsNullOrEmpty(path))
            {
                return Path.GetFullPath(path);
            }
            // CodeBase: the folder the dll was loaded from, also when the runner shadow-copies it.
            var dir = Path.GetDirectoryName(new Uri(typeof(SimulatedBus).Assembly.CodeBase).LocalPath) ?? ".";
            return Path.Combine(dir, ConfigFileName);
        }

        private static SimulatedBus Load(string path)
        {
            XElement root = File.Exists(path) ? XDocument.Load(path).Root : new XElement("DaliBus");
            var bus = new SimulatedBus(Int(root.Attribute("seed"), 0)) { SourcePath = path };

            foreach (var u in root.Elements("Interface"))
            {
                var unit = new InterfaceUnit
                {
                    Id = Int(u.Attribute("id"), bus.Units.Count + 1),
                    SerialNumber = (string)u.Attribute("serial") ?? string.Empty,
                    Description = (string)u.Attribute("description") ?? string.Empty,
                };
                foreach (var r in u.Elements("Register"))
                {
                    var key = InterfaceUnit.Key((byte)Int(r.Attribute("group"), 0), (byte)Int(r.Attribute("index"), 0), (byte)Int(r.Attribute("sub"), 0));
                    if (r.Attribute("text") != null)
                        unit.Registers[key] = (string)r.Attribute("text");
                    else
                        unit.Registers[key] = (uint)Int(r.Attribute("value"), 0);
                }
                bus.Units.Add(unit);
            }

            foreach (var d in root.Elements("Device"))
            {
                var gear = new ControlGear(bus)
                {
                    Name = (string)d.Attribute("name") ?? ("Device" + bus.Gear.Count),
                    ShortAddress = d.Attribute("shortAddress") == null ? ControlGear.Mask : (byte)Int(d.Attribute("shortAddress"), 0xFF),
                    RandomAddress = d.Attribute("randomAddress") == null ? (uint)bus.Random.Next(0, 0x1000000) : (uint)Int(d.Attribute("randomAddress"), 0xFFFFFF),
                    VersionNumber = (byte)Int(d.Attribute("version"), 0x08),
                    DeviceType = (byte)Int(d.Attribute("deviceType"), 6),
                    Groups = (ushort)Int(d.Attribute("groups"), 0),
                    ActualLevel = (byte)Int(d.Attribute("level"), 254),
                };
                foreach (var b in d.Elements("Bank"))
                {
                    var key = (ushort)((Int(b.Attribute("number"), 0) << 8) | Int(b.Attribute("sub"), 0));
                    gear.Banks[key] = Hex((string)b.Attribute("data") ?? b.Value);
                    if ((bool?)b.Attribute("readOnly") == true)
                        gear.ReadOnlyBanks.Add(key);
                }
                bus.Gear.Add(gear);
            }
            return bus;
        }

        private static int Int(XAttribute a, int fallback)
        {
            if (a == null) return fallback;
            var s = a.Value.Trim();
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        private static byte[] Hex(string text)
        {
            var digits = new string((text ?? string.Empty).Where(Uri.IsHexDigit).ToArray());
            var bytes = new byte[digits.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(digits.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return bytes;
        }

        public InterfaceUnit Unit(int id) => Units.FirstOrDefault(u => u.Id == id);

        /// <summary>
        /// Sends one forward frame (twice for configuration commands) and collects the backward frames.
        /// </summary>
        public List<byte> Exchange(byte address, byte data, bool twice)
        {
            lock (Sync)
            {
                Record(new[] { address, data }, false, 0);
                if (twice) Record(new[] { address, data }, false, 0);

                var answers = new List<byte>();
                foreach (var gear in Gear)
                {
                    var answer = gear.Receive(address, data, twice);
                    if (answer.HasValue) answers.Add(answer.Value);
                }
                if (answers.Count == 1 || (answers.Count > 1 && answers.All(a => a == answers[0])))
                    Record(new[] { answers[0] }, true, 0);
                else if (answers.Count > 1)
                    Record(new[] { answers.Aggregate((x, y) => (byte)(x | y)) }, true, (int)IOLab.DaliBuster2.FrameErrors.FramingError);
                return answers;
            }
        }

        private void Record(byte[] data, bool answer, int error)
        {
            if (_recorders == 0) return;
            _frames.Add(new SimulatedFrame
            {
                Data = data,
                Answer = answer,
                ErrorCode = error,
                Time = DateTime.Now,
                Timestamp = (ulong)_clock.ElapsedMilliseconds,
            });
        }

        public int StartRecording()
        {
            lock (Sync)
            {
                _recorders++;
                return _frames.Count;
            }
        }

        public void StopRecording()
        {
            lock (Sync)
            {
                if (_recorders > 0) _recorders--;
                if (_recorders == 0) _frames.Clear();
            }
        }

        public int FrameCount
        {
            get { lock (Sync) return _frames.Count; }
        }

        public SimulatedFrame[] FramesSince(ref int cursor)
        {
            lock (Sync)
            {
                if (cursor > _frames.Count) cursor = _frames.Count;
                var result = _frames.Skip(cursor).ToArray();
                cursor = _frames.Count;
                return result;
            }
        }
    }

    /// <summary>
    /// One control gear (IEC 62386-102) answering forward frames from its own variables.
    /// </summary>
    internal sealed class ControlGear
    {
        public const byte Mask = 0xFF;
        private const byte Yes = 0xFF;

        private enum InitialisationState { Disabled, Enabled, Withdrawn }

        private readonly SimulatedBus _bus;
        private InitialisationState _initialisation = InitialisationState.Disabled;
        private bool _writeEnabled;

        public string Name;
        public byte ShortAddress = Mask;
        public uint RandomAddress = 0xFFFFFF;
        public uint SearchAddress = 0xFFFFFF;
        public byte Dtr0, Dtr1, Dtr2;
        public ushort Groups;
        public byte ActualLevel = 254, MaxLevel = 254, MinLevel = 1, PhysicalMinLevel = 1, PowerOnLevel = 254, SystemFailureLevel = 254;
        public byte VersionNumber = 0x08;
        public byte DeviceType = 6;
        public byte? EnabledDeviceType;
        public bool ResetState;
        public readonly byte[] Scenes = Enumerable.Repeat((byte)0xFF, 16).ToArray();
        public readonly Dictionary<ushort, byte[]> Banks = new Dictionary<ushort, byte[]>();
        public readonly HashSet<ushort> ReadOnlyBanks = new HashSet<ushort>();

        public ControlGear(SimulatedBus bus)
        {
            _bus = bus;
        }

        private ushort BankKey => (ushort)((Dtr1 << 8) | Dtr2);

        private bool IsAddressed(byte address)
        {
            if (address >= 0xFE) return true;                                   // broadcast
            if (address >= 0xFC) return ShortAddress == Mask;                   // broadcast unaddressed
            if ((address & 0x80) == 0) return ShortAddress == (address >> 1);   // short address
            if ((address & 0xE0) == 0x80) return (Groups & (1 << ((address >> 1) & 0x0F))) != 0; // group
            return false;
        }

        private static bool IsSpecial(byte address) => address >= 0xA1 && address <= 0xCB && (address & 0x01) == 1;

        public byte? Receive(byte address, byte data, bool twice)
        {
            if (IsSpecial(address))
            {
                if (address != 0xA3 && address != 0xC3 && address != 0xC5 && address != 0xC7 && address != 0xC9)
                    _writeEnabled = false;
                return Special(address, data, twice);
            }
            if (!IsAddressed(address)) return null;
            if ((address & 0x01) == 0)
            {
                _writeEnabled = false;
                if (data != 0xFF) ActualLevel = Clamp(data);
                return null;
            }
            if (data != 0x81 && data != 0x98 && data != 0x9C && data != 0x9D)
                _writeEnabled = false;
            return Command(data, twice);
        }

        private byte Clamp(byte level) => level == 0 ? (byte)0 : Math.Min(MaxLevel, Math.Max(MinLevel, level));

        private byte? Command(byte opcode, bool twice)
        {
            if (opcode >= 0x20 && opcode <= 0x81 && !twice) return null;        // configuration commands need send-twice
            if (opcode >= 0x10 && opcode <= 0x1F) { if (Scenes[opcode & 0x0F] != 0xFF) ActualLevel = Clamp(Scenes[opcode & 0x0F]); return null; }
            if (opcode >= 0x40 && opcode <= 0x4F) { Scenes[opcode & 0x0F] = Dtr0; return null; }
            if (opcode >= 0x50 && opcode <= 0x5F) { Scenes[opcode & 0x0F] = 0xFF; return null; }
            if (opcode >= 0x60 && opcode <= 0x6F) { Groups |= (ushort)(1 << (opcode & 0x0F)); return null; }
            if (opcode >= 0x70 && opcode <= 0x7F) { Groups &= (ushort)~(1 << (opcode & 0x0F)); return null; }
            if (opcode >= 0xB0 && opcode <= 0xBF) return Scenes[opcode & 0x0F];
            switch (opcode)
            {
                case 0x00: ActualLevel = 0; return null;                                      // OFF
                case 0x01: case 0x03: if (ActualLevel > 0 && ActualLevel < MaxLevel) ActualLevel++; return null; // UP, STEP UP
                case 0x02: case 0x04: if (ActualLevel > MinLevel) ActualLevel--; return null; // DOWN, STEP DOWN
                case 0x05: ActualLevel = MaxLevel; return null;                               // RECALL MAX LEVEL
                case 0x06: ActualLevel = MinLevel; return null;                               // RECALL MIN LEVEL
                case 0x07: ActualLevel = ActualLevel <= MinLevel ? (byte)0 : (byte)(ActualLevel - 1); return null;
                case 0x08: ActualLevel = ActualLevel == 0 ? MinLevel : Math.Min(MaxLevel, (byte)(ActualLevel + 1)); return null;
                case 0x20:                                                                    // RESET
                    ActualLevel = 254; MaxLevel = 254; MinLevel = PhysicalMinLevel; PowerOnLevel = 254; SystemFailureLevel = 254;
                    Groups = 0; for (var i = 0; i < 16; i++) Scenes[i] = 0xFF;
                    SearchAddress = 0xFFFFFF; RandomAddress = 0xFFFFFF; ResetState = true;
                    return null;
                case 0x21: Dtr0 = ActualLevel; return null;
                case 0x2A: MaxLevel = Math.Max(MinLevel, Dtr0 == 0xFF ? (byte)254 : Dtr0); return null;
                case 0x2B: MinLevel = Math.Min(MaxLevel, Math.Max(PhysicalMinLevel, Dtr0)); return null;
                case 0x2C: SystemFailureLevel = Dtr0; return null;
                case 0x2D: PowerOnLevel = Dtr0; return null;
                case 0x80:                                                                    // SET SHORT ADDRESS (DTR0)
                    if (Dtr0 == 0xFF) ShortAddress = Mask;
                    else if ((Dtr0 & 0x81) == 0x01) ShortAddress = (byte)(Dtr0 >> 1);
                    return null;
                case 0x81: _writeEnabled = true; return null;                                // ENABLE WRITE MEMORY
                case 0x90:                                                                    // QUERY STATUS
                    return (byte)((ActualLevel > 0 ? 0x04 : 0) | (ResetState ? 0x20 : 0) | (ShortAddress == Mask ? 0x40 : 0));
                case 0x91: return Yes;                                                        // QUERY CONTROL GEAR PRESENT
                case 0x93: return ActualLevel > 0 ? Yes : null;                        // QUERY LAMP POWER ON
                case 0x95: return ResetState ? Yes : null;                             // QUERY RESET STATE
                case 0x96: return ShortAddress == Mask ? Yes : null;                   // QUERY MISSING SHORT ADDRESS
                case 0x97: return VersionNumber;
                case 0x98: return Dtr0;
                case 0x99: return DeviceType;
                case 0x9A: return PhysicalMinLevel;
                case 0x9C: return Dtr1;
                case 0x9D: return Dtr2;
                case 0xA0: return ActualLevel;
                case 0xA1: return MaxLevel;
                case 0xA2: return MinLevel;
                case 0xA3: return PowerOnLevel;
                case 0xA4: return SystemFailureLevel;
                case 0xC0: return (byte)(Groups & 0xFF);
                case 0xC1: return (byte)(Groups >> 8);
                case 0xC2: return (byte)(RandomAddress >> 16);
                case 0xC3: return (byte)(RandomAddress >> 8);
                case 0xC4: return (byte)RandomAddress;
                case 0xC5: return ReadMemoryLocation();
                default: return null;
            }
        }

        private byte? Special(byte code, byte data, bool twice)
        {
            var selected = _initialisation != InitialisationState.Disabled && RandomAddress == SearchAddress;
            switch (code)
            {
                case 0xA1: _initialisation = InitialisationState.Disabled; return null;      // TERMINATE
                case 0xA3: Dtr0 = data; return null;                                          // DTR0
                case 0xA5:                                                                    // INITIALISE
                    if (!twice) return null;
                    if (data == 0x00 || (data == 0xFF && ShortAddress == Mask) || ((data & 0x81) == 0x01 && ShortAddress == (data >> 1)))
                        _initialisation = InitialisationState.Enabled;
                    return null;
                case 0xA7:                                                                    // RANDOMISE
                    if (twice && _initialisation != InitialisationState.Disabled)
                        RandomAddress = (uint)_bus.Random.Next(0, 0x1000000);
                    return null;
                case 0xA9:                                                                    // COMPARE
                    return _initialisation == InitialisationState.Enabled && RandomAddress <= SearchAddress ? Yes : null;
                case 0xAB:                                                                    // WITHDRAW
                    if (_initialisation == InitialisationState.Enabled && RandomAddress == SearchAddress)
                        _initialisation = InitialisationState.Withdrawn;
                    return null;
                case 0xB1: if (_initialisation != InitialisationState.Disabled) SearchAddress = (SearchAddress & 0x00FFFF) | ((uint)data << 16); return null;
                case 0xB3: if (_initialisation != InitialisationState.Disabled) SearchAddress = (SearchAddress & 0xFF00FF) | ((uint)data << 8); return null;
                case 0xB5: if (_initialisation != InitialisationState.Disabled) SearchAddress = (SearchAddress & 0xFFFF00) | data; return null;
                case 0xB7:                                                                    // PROGRAM SHORT ADDRESS
                    if (selected)
                    {
                        if (data == 0xFF) ShortAddress = Mask;
                        else if ((data & 0x81) == 0x01) ShortAddress = (byte)(data >> 1);
                    }
                    return null;
                case 0xB9:                                                                    // VERIFY SHORT ADDRESS
                    return _initialisation != InitialisationState.Disabled && (data & 0x81) == 0x01 && ShortAddress == (data >> 1) ? Yes : null;
                case 0xBB:                                                                    // QUERY SHORT ADDRESS
                    if (!selected) return null;
                    return ShortAddress == Mask ? Mask : (byte)((ShortAddress << 1) | 1);
                case 0xC1: EnabledDeviceType = data; return null;                             // ENABLE DEVICE TYPE
                case 0xC3: Dtr1 = data; return null;                                          // DTR1
                case 0xC5: Dtr2 = data; return null;                                          // DTR2
                case 0xC7: return WriteMemoryLocation(data);                                  // WRITE MEMORY LOCATION
                case 0xC9: WriteMemoryLocation(data); return null;                            // ... NO REPLY
                default: return null;
            }
        }

        private void AdvanceDtr0()
        {
            if (Dtr0 < 0xFF) Dtr0++;
        }

        private byte? ReadMemoryLocation()
        {
            if (!Banks.TryGetValue(BankKey, out var bank)) return null;
            var location = Dtr0;
            AdvanceDtr0();
            return location < bank.Length ? bank[location] : null;
        }

        /// <summary>
        /// Bank 0 and read-only banks are never written; in other banks location 2 is the lock byte
        /// and the locations from 3 on are written only while the lock byte holds 0x55.
        /// </summary>
        private byte? WriteMemoryLocation(byte data)
        {
            if (!_writeEnabled || !Banks.TryGetValue(BankKey, out var bank)) return null;
            var location = Dtr0;
            AdvanceDtr0();
            if (location >= bank.Length || Dtr1 == 0 || ReadOnlyBanks.Contains(BankKey) || location < 2) return null;
            if (location > 2 && bank[2] != 0x55) return null;
            bank[location] = data;
            return data;
        }
    }
}
