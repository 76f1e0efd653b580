using NetworkLayout;
using NfcCommunication;
using Utility;

internal abstract class TagDataParser
{
    protected const int MAX_ALLOWED_MBS_DEFAULT = 20;
    protected const int BYTES_PER_MEMORYBANK = 6;
    protected const int CRC_START_LOC = 0;
    protected const int HEADER_START_LOC = 1;
    protected const int TAGTYPE_START_LOC = 2;
    protected const int HEADER_LENGTH_CRC_CALCULATION = 5;
    protected const int MIN_SUPPORTED_HEADER_VERSION = 1;
    protected const int MAX_SUPPORTED_HEADER_VERSION = 5;
    protected const int MO_DIRTY_BYTES_SECTOR_1_START = 124;
    protected const int MO_DIRTY_BYTES_LENGTH_SECTOR_1 = 4;

    private int _bankSize;
    private MemoryBankStore _header;
    private int _maxBankCount;

    internal TagDataParser()
    {
        this.MaxBankCount = NumberSource.qx(27);
        this.BankSize = NumberSource.qx(7);
    }

    protected int BankSize
    {
        get
        {
            return this._bankSize;
        }
        set
        {
            this._bankSize = value;
        }
    }

    protected MemoryBankStore Header
    {
        get
        {
            return this._header;
        }
        set
        {
            this._header = value;
        }
    }

    protected int MaxBankCount
    {
        get
        {
            return this._maxBankCount;
        }
        set
        {
            this._maxBankCount = value;
        }
    }

    internal MemoryBankBase Parse(INfcReaderSession adapter, byte[] receivedData, int maxNumberOfSector1Mbs)
    {
        byte[] newBuffer;
        int copyLength;

        this.Reset();

        this.ParseHeader(receivedData);

        if (this.Header.SecondByte < NumberSource.qx(4))
        {
            throw new System.NotSupportedException(string.Format(Strings.vo));
        }

        if (this.Header.SecondByte > NumberSource.qx(5))
        {
            throw new System.NotSupportedException(string.Format(Strings.vo));
        }

        this.ParseTagType(receivedData);

        if (this.Header.FourthByte > this.MaxBankCount)
        {
            throw new System.ArgumentException(string.Format(Strings.vh));
        }

        this.CopyPayload(receivedData);

        newBuffer = this.ConcatSector1Mbs(receivedData, maxNumberOfSector1Mbs);
        newBuffer = this.LimitSector1Banks(newBuffer, maxNumberOfSector1Mbs);

        copyLength = this.Header.FourthByte * this.BankSize + NumberSource.qx(5);

        var dataCopyArray = new byte[copyLength];
        try
        {
            System.Buffer.BlockCopy(this.ConvertHeaderToBytes(newBuffer), NumberSource.qx(4), dataCopyArray, NumberSource.qx(3), copyLength);
        }
        catch (System.ArgumentOutOfRangeException)
        {
            throw new System.ArgumentException(string.Format(Strings.vd));
        }
        catch (System.ArgumentException)
        {
            throw new System.ArgumentException(string.Format(Strings.vd));
        }

        byte expectedCRC = Calculation.CalculateCheckSum(dataCopyArray, System.Array.Empty<byte>());

        if (expectedCRC.Equals(this.Header.FirstByte) == false)
        {
            throw new System.ArgumentException(string.Format(Strings.vc));
        }

        this.StoreData(newBuffer);

        return this.BuildResult(adapter);
    }

    protected abstract void Reset();

    protected abstract void ParseHeader(byte[] receivedData);

    protected abstract void ParseTagType(byte[] receivedData);

    protected abstract byte[] ConvertHeaderToBytes(byte[] receivedData);

    protected abstract void StoreData(byte[] receivedData);

    protected abstract byte[] LimitSector1Banks(byte[] receivedData, int maxNumberOfSector1Mbs);

    protected abstract MemoryBankBase BuildResult(INfcReaderSession adapter);

    private void CopyPayload(byte[] receivedData)
    {
        var thisHeader = this.Header;
        var buffer = new byte[NumberSource.qx(2)];

        thisHeader.Payload = buffer;

        for (var i = NumberSource.qx(3); i < NumberSource.qx(2); i += NumberSource.qx(4))
        {
            this.Header.Payload[i] = receivedData[NumberSource.qx(MAX_ALLOWED_MBS_DEFAULT) + i];
        }
    }

    private byte[] ConcatSector1Mbs(byte[] receivedData, int maxNumberOfSector1Mbs)
    {
        if (this.Header.FourthByte > maxNumberOfSector1Mbs)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(System.Linq.Enumerable.Take(receivedData, NumberSource.qx(MAX_ALLOWED_MBS_DEFAULT)), System.Linq.Enumerable.Skip(receivedData, NumberSource.qx(33))));
        }
        else
        {
            return receivedData;
        }
    }
}
