using System.Collections.Generic;
using System.Linq;
using NfcCommunication.NfcInterop;
using NfcReaderDevice;

namespace NfcCommunication
{
    /// <summary>
    /// Session on the selected NFC reader and the tag lying on it: RF blocks of 4 bytes.
    /// </summary>
    internal interface INfcReaderSession
    {
        void Reset();
        ResultValue Connect();
        ResultValue ReadBlock(int blockAddress, out byte[] data);
        ResultValue WriteBlock(int blockAddress, byte[] data);
        bool IsAuthenticated();
        bool IsWritable();
        bool IsTagPresent();
        bool IsReaderConnected();
        NfcResult GetLastResult();
        void SetReader(NfcReader reader);
        void SetOdmId(int odmId);
        string GetAtr();
        string GetFirmwareVersion();
        byte? GetStatusByte();
        string GetTagUid();
    }

    /// <summary>
    /// The reader driver: an INfcReaderSession on the reader library (stubs/NfcReaderDevice here).
    /// Without a selected reader it works on the first connected one.
    /// </summary>
    internal class AsymmetricHandler : INfcReaderSession
    {
        private ReaderConnection _connection;
        private NfcResult _lastResult = NfcResult.NotInitialized;
        private int _odmId;

        public void Reset()
        {
            _lastResult = Open() && _connection.IsTagPresent ? NfcResult.Ok : NfcResult.ConnectionError;
        }

        public ResultValue Connect()
        {
            Reset();
            return _lastResult == NfcResult.Ok ? ResultValue.Ok : ResultValue.NotConnected;
        }

        public ResultValue ReadBlock(int blockAddress, out byte[] data)
        {
            data = new byte[0];
            if (!Open())
            {
                _lastResult = NfcResult.ConnectionError;
                return ResultValue.NotConnected;
            }

            return ToResult(_connection.ReadBlock(blockAddress, out data));
        }

        public ResultValue WriteBlock(int blockAddress, byte[] data)
        {
            if (!Open())
            {
                _lastResult = NfcResult.ConnectionError;
                return ResultValue.NotConnected;
            }

            return ToResult(_connection.WriteBlock(blockAddress, data));
        }

        public bool IsAuthenticated() => Open() && _connection.IsTagAuthenticated;

        public bool IsWritable() => Open() && _connection.IsTagWritable;

        public bool IsTagPresent() => Open() && _connection.IsTagPresent;

        public bool IsReaderConnected() => Open();

        public NfcResult GetLastResult() => _lastResult;

        public void SetReader(NfcReader reader)
        {
            _connection = reader == null ? null : ReaderBus.Open(reader.UniqueId);
            _lastResult = _connection == null ? NfcResult.ConnectionError : NfcResult.Ok;
        }

        public void SetOdmId(int odmId)
        {
            _odmId = odmId;
        }

        public string GetAtr() => Open() ? _connection.Info.Atr : null;

        public string GetFirmwareVersion() => Open() ? _connection.Info.FirmwareVersion : null;

        public byte? GetStatusByte() => Open() ? _connection.Info.StatusByte : null;

        public string GetTagUid() => IsTagPresent() ? _connection.TagUid : null;

        private bool Open()
        {
            if (_connection != null && _connection.IsAttached)
            {
                return true;
            }

            var first = ReaderBus.ListReaders().FirstOrDefault();
            _connection = first == null ? null : ReaderBus.Open(first.UniqueId);
            return _connection != null;
        }

        private ResultValue ToResult(ReaderStatus status)
        {
            switch (status)
            {
                case ReaderStatus.Ok:
                    _lastResult = NfcResult.Ok;
                    return ResultValue.Ok;
                case ReaderStatus.NoTag:
                    _lastResult = NfcResult.ConnectionError;
                    return ResultValue.NoData;
                case ReaderStatus.ReaderRemoved:
                    _lastResult = NfcResult.ConnectionError;
                    return ResultValue.NotConnected;
                case ReaderStatus.WriteProtected:
                    _lastResult = NfcResult.SecurityError;
                    return ResultValue.UnspecificFailure;
                default:
                    _lastResult = NfcResult.ProtocolError;
                    return ResultValue.ValueOutOfRangeFailure;
            }
        }
    }

    /// <summary>
    /// A reader attached to this machine.
    /// </summary>
    public class NfcReader
    {
        public enum CardReaderType
        {
            CardReaderDeviceLcn96Xx,
            CardReaderModuleCr95Hf
        }

        public CardReaderType Type { get; set; }

        public string ReaderName { get; set; }

        public string UniqueId { get; set; }
    }

    /// <summary>
    /// Lists the attached readers: the supported ones (LCN9610/LCN9620, CR95HF) are known by their USB
    /// vendor/product id; other readers are listed only when not restricted to the supported ones.
    /// </summary>
    internal static class NfcReaderDetection
    {
        internal static List<NfcReader> GetConnectedReaders(bool useSupportedReadersOnly)
        {
            var readers = new List<NfcReader>();
            foreach (var info in ReaderBus.ListReaders())
            {
                var isCr95Hf = info.VendorId == Cr95HfDeveloperKit.USB_VID_ST
                    && (info.ProductId == Cr95HfDeveloperKit.USB_PID_BIAS || info.ProductId == Cr95HfDeveloperKit.USB_PID_BOOSTER);
                var isLcn96Xx = (info.VendorId == ReaderDevices.ZENTEVIK_LCN9610_VID && info.ProductId == ReaderDevices.ZENTEVIK_LCN9610_PID)
                    || (info.VendorId == ReaderDevices.ZENTEVIK_LCN9620_VID && info.ProductId == ReaderDevices.ZENTEVIK_LCN9620_PID);
                if (useSupportedReadersOnly && !isCr95Hf && !isLcn96Xx)
                {
                    continue;
                }

                readers.Add(new NfcReader
                {
                    Type = isCr95Hf ? NfcReader.CardReaderType.CardReaderModuleCr95Hf : NfcReader.CardReaderType.CardReaderDeviceLcn96Xx,
                    ReaderName = info.Name,
                    UniqueId = info.UniqueId
                });
            }

            return readers;
        }
    }
}

namespace NfcCommunication.NfcInterop
{
    /// <summary>
    /// USB ids of the LCN96xx readers (NfcReaderDevice.xml lists the same ids).
    /// </summary>
    internal static class ReaderDevices
    {
        internal const ushort ZENTEVIK_LCN9610_VID = 0x1C34;
        internal const ushort ZENTEVIK_LCN9610_PID = 0x9610;
        internal const ushort ZENTEVIK_LCN9620_VID = 0x1C34;
        internal const ushort ZENTEVIK_LCN9620_PID = 0x9620;
    }

    /// <summary>
    /// USB ids of the CR95HF developer kit (NfcReaderDevice.xml lists the same ids).
    /// </summary>
    internal static class Cr95HfDeveloperKit
    {
        internal const ushort USB_VID_ST = 0x0483;
        internal const ushort USB_PID_BIAS = 0xD0D0;
        internal const ushort USB_PID_BOOSTER = 0xD0D1;
    }
}
