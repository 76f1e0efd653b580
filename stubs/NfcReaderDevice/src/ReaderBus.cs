// Stand-in for the NFC reader hardware and its driver library (LCN9610/LCN9620 readers, CR95HF developer
// kit) that 102_NfcCommunication reaches through INfcReaderSession. The readers attached to this machine
// and the one tag lying on them come from NfcReaderDevice.xml beside this assembly's original file
// (shadow copies aside) or from the file named by the environment variable NFC_READER_CONFIG. The tag's
// blocks (4 bytes each) live in memory; when the tag names a "blocksFile", they are read from and written
// back to that file, so a run can be set up and inspected.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NfcReaderDevice
{
    /// <summary>One USB reader as the driver lists it.</summary>
    public sealed class ReaderInfo
    {
        public string Name { get; set; }
        public string UniqueId { get; set; }
        public ushort VendorId { get; set; }
        public ushort ProductId { get; set; }
        public string FirmwareVersion { get; set; }
        public string Atr { get; set; }
        public byte StatusByte { get; set; }
    }

    /// <summary>The readers and the tag of the settings file, loaded again when the file or its content changes.</summary>
    public static class ReaderBus
    {
        public const string ConfigVariable = "NFC_READER_CONFIG";

        private static readonly object Sync = new object();
        private static string _loadedFrom;
        private static DateTime _loadedVersion;
        private static List<ReaderInfo> _readers = new List<ReaderInfo>();
        private static Tag _tag;

        public static string ConfigFile
        {
            get
            {
                var file = Environment.GetEnvironmentVariable(ConfigVariable);
                if (string.IsNullOrEmpty(file))
                {
                    file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ReaderBus).Assembly.CodeBase).LocalPath), "NfcReaderDevice.xml");
                }

                return file;
            }
        }

        /// <summary>Readers attached now.</summary>
        public static IList<ReaderInfo> ListReaders()
        {
            lock (Sync)
            {
                Load();
                return _readers.ToList();
            }
        }

        /// <summary>Opens the reader with this unique id, or null when it is not attached.</summary>
        public static ReaderConnection Open(string uniqueId)
        {
            lock (Sync)
            {
                Load();
                var info = _readers.FirstOrDefault(r => r.UniqueId == uniqueId);
                return info == null ? null : new ReaderConnection(info);
            }
        }

        /// <summary>The tag on the readers (null when none lies on them).</summary>
        internal static Tag CurrentTag
        {
            get
            {
                lock (Sync)
                {
                    Load();
                    return _tag;
                }
            }
        }

        private static void Load()
        {
            var file = ConfigFile;
            var version = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
            if (file == _loadedFrom && version == _loadedVersion)
            {
                return;
            }

            _readers = new List<ReaderInfo>();
            _tag = null;
            _loadedFrom = file;
            _loadedVersion = version;
            if (!File.Exists(file))
            {
                return;
            }

            var root = XDocument.Load(file).Root;
            foreach (var reader in root.Elements("Reader"))
            {
                _readers.Add(new ReaderInfo
                {
                    Name = (string)reader.Attribute("name"),
                    UniqueId = (string)reader.Attribute("uniqueId") ?? string.Empty,
                    VendorId = (ushort)Number(reader, "vid", 0),
                    ProductId = (ushort)Number(reader, "pid", 0),
                    FirmwareVersion = (string)reader.Attribute("firmware") ?? string.Empty,
                    Atr = (string)reader.Attribute("atr") ?? string.Empty,
                    StatusByte = (byte)Number(reader, "statusByte", 0)
                });
            }

            var tag = root.Element("Tag");
            if (tag != null && (bool?)tag.Attribute("present") != false)
            {
                var blocksFile = (string)tag.Attribute("blocksFile");
                if (!string.IsNullOrEmpty(blocksFile) && !Path.IsPathRooted(blocksFile))
                {
                    blocksFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), blocksFile);
                }

                _tag = new Tag((string)tag.Attribute("uid") ?? string.Empty,
                    (bool?)tag.Attribute("authenticated") ?? true,
                    (bool?)tag.Attribute("writable") ?? true,
                    (int)Number(tag, "blocks", 256),
                    tag.Elements("Block").Select(b => Tuple.Create((int)Number(b, "address", 0), Hex((string)b.Attribute("data")))),
                    blocksFile);
            }
        }

        internal static long Number(XElement element, string name, long fallback)
        {
            var text = (string)element.Attribute(name);
            if (string.IsNullOrEmpty(text))
            {
                return fallback;
            }

            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? long.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : long.Parse(text, CultureInfo.InvariantCulture);
        }

        internal static byte[] Hex(string text)
        {
            return (text ?? string.Empty).Split(new[] { ' ', ',', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => byte.Parse(t, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
        }
    }

    /// <summary>The NFC tag: numbered blocks of 4 bytes.</summary>
    internal sealed class Tag
    {
        public const int BlockSize = 4;
        private readonly byte[] _memory;
        private readonly string _blocksFile;

        public Tag(string uid, bool authenticated, bool writable, int blocks, IEnumerable<Tuple<int, byte[]>> content, string blocksFile)
        {
            Uid = uid;
            Authenticated = authenticated;
            Writable = writable;
            _blocksFile = blocksFile;
            _memory = new byte[blocks * BlockSize];
            if (!string.IsNullOrEmpty(blocksFile) && File.Exists(blocksFile))
            {
                var stored = File.ReadAllBytes(blocksFile);
                Array.Copy(stored, _memory, Math.Min(stored.Length, _memory.Length));
                return;
            }

            foreach (var block in content)
            {
                Array.Copy(block.Item2, 0, _memory, block.Item1 * BlockSize, Math.Min(block.Item2.Length, _memory.Length - block.Item1 * BlockSize));
            }
        }

        public string Uid { get; }
        public bool Authenticated { get; }
        public bool Writable { get; }
        public int BlockCount => _memory.Length / BlockSize;

        public byte[] Read(int block)
        {
            var data = new byte[BlockSize];
            Array.Copy(_memory, block * BlockSize, data, 0, BlockSize);
            return data;
        }

        public void Write(int block, byte[] data)
        {
            Array.Copy(data, 0, _memory, block * BlockSize, BlockSize);
            if (!string.IsNullOrEmpty(_blocksFile))
            {
                File.WriteAllBytes(_blocksFile, _memory);
            }
        }
    }
}
