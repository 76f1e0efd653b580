// Stand-in for the NFC reader driver library (see ReaderBus.cs): an opened reader and the tag it sees.
namespace NfcReaderDevice
{
    /// <summary>Status of the last call on an opened reader.</summary>
    public enum ReaderStatus
    {
        Ok,
        NoTag,
        AddressOutOfRange,
        WriteProtected,
        ReaderRemoved
    }

    public sealed class ReaderConnection
    {
        internal ReaderConnection(ReaderInfo info)
        {
            Info = info;
        }

        public ReaderInfo Info { get; }

        /// <summary>Whether the reader is still attached (listed in the settings).</summary>
        public bool IsAttached => ReaderBus.Open(Info.UniqueId) != null;

        public bool IsTagPresent => IsAttached && ReaderBus.CurrentTag != null;

        public bool IsTagAuthenticated => IsTagPresent && ReaderBus.CurrentTag.Authenticated;

        public bool IsTagWritable => IsTagPresent && ReaderBus.CurrentTag.Writable;

        public string TagUid => IsTagPresent ? ReaderBus.CurrentTag.Uid : string.Empty;

        public ReaderStatus ReadBlock(int block, out byte[] data)
        {
            data = new byte[0];
            var status = Check(block);
            if (status == ReaderStatus.Ok)
            {
                data = ReaderBus.CurrentTag.Read(block);
            }

            return status;
        }

        public ReaderStatus WriteBlock(int block, byte[] data)
        {
            var status = Check(block);
            if (status != ReaderStatus.Ok)
            {
                return status;
            }

            if (!ReaderBus.CurrentTag.Writable)
            {
                return ReaderStatus.WriteProtected;
            }

            if (data == null || data.Length != Tag.BlockSize)
            {
                return ReaderStatus.AddressOutOfRange;
            }

            ReaderBus.CurrentTag.Write(block, data);
            return ReaderStatus.Ok;
        }

        private ReaderStatus Check(int block)
        {
            if (!IsAttached)
            {
                return ReaderStatus.ReaderRemoved;
            }

            var tag = ReaderBus.CurrentTag;
            if (tag == null)
            {
                return ReaderStatus.NoTag;
            }

            return block < 0 || block >= tag.BlockCount ? ReaderStatus.AddressOutOfRange : ReaderStatus.Ok;
        }
    }
}
