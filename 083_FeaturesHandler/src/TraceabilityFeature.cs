/*
 * Records a programming session on a networked device and reads back its traceability log through
 * the queued memory-bank access of TraceabilityScriptBase. RecordTraceability validates the
 * session fields, then queues a job. That job unlocks the control command bank, writes the session
 * in two parts (each as parameter bytes, then a command byte, then a checksum) and locks the bank
 * again. ReadTraceabilityLog replaces the shared TraceabilityData instance and queues a job that
 * issues seventeen reads of the extended memory bank, all answered by SetTraceabilityData. That
 * callback picks the field to fill from the start address of each reply, so the read addresses and
 * the switch cases must stay in step.
 */
using CommLayerInterface;
using FeaturesHandler;
using FeaturesHandler.Scripts;
using Strings = FeaturesHandler.Scripts.Strings;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

internal class TraceabilityFeature : TraceabilityScriptBase
{
    /// <summary>
    /// Set by GroupCreateTraceabilityData and filled piece by piece by SetTraceabilityData; it
    /// stays null until the first ReadTraceabilityLog call.
    /// </summary>
    private TraceabilityData _traceabilityData;

    /// <summary>
    /// Replaced by a new instance on every ReadTraceabilityLog call. It holds only the fields whose
    /// queued reads have completed so far.
    /// </summary>
    internal override TraceabilityData Traceability { get { return _traceabilityData; } }

    internal TraceabilityFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
    {}
    /// <summary>
    /// Reports the extended memory bank, the bank that CreateTraceabilityData reads the log from.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)Banks.EXTENDED_MEMORY };
    }
    /// <summary>
    /// Argument checks run before anything is handed to QueueAction, so a bad value throws
    /// ArgumentException to this caller.
    /// </summary>
    internal override void RecordTraceability(int programmerType, int interfaceType, long userId, SimpleVersion programmerVersion, int timeStamp, NetworkNode node)
    {
        GroupWriteSessionDataToProgrammer(programmerType, interfaceType, userId, programmerVersion, timeStamp, node);
    }
    internal override void ReadTraceabilityLog(NetworkNode node)
    {
        GroupCreateTraceabilityData(node);
    }

    /// <summary>
    /// Bank that WriteSessionDataToProgrammer unlocks, writes both session parts into, and locks
    /// again.
    /// </summary>
    private const ushort CONTROL_COMMAND_ENTRY_MB = 0x6402;
    /// <summary>
    /// Layout of the control command bank: parameter bytes end at 0x0b, the command byte goes at
    /// 0x0c and its checksum at 0x0d. Both session parts end their parameter block on 0x0b, where
    /// the part selector 0x00 or 0x01 lands.
    /// </summary>
    private const byte PARAMETER_7_ADDRESS = 0x04,
        PARAMETER_5_ADDRESS = 0x06,
        COMMAND_ADDRESS = 0x0c,
        CHECKSUM_ADDR = 0x0d,
        WRITE_SESSION_DATA_PART_1 = 0x00,
        WRITE_SESSION_DATA_PART_2 = 0x01,
        START_CONFIGURING_SESSION_CMD = 0x7d;

    private const ushort ZENTEVIK_TRACEABILITY_MB = 0x6433;
    /// <summary>
    /// Log layout in the extended bank: a 2-byte session count at 0x04, a 3-byte time code at 0x06,
    /// then three 12-byte records at 0x09, 0x15 and 0x21. Each record holds programmer id (1 byte),
    /// interface id (1), user id (5), programmer version (2) and session timestamp (3).
    /// </summary>
    private const byte SESSION_COUNT_ADDRESS = 0x04,
        INTERNAL_TIME_CODE_ADDRESS = 0x06,
        RECORD0_PROGRAMMER_ID_ADDRESS = 0x09,
        RECORD0_INTERFACE_ID_ADDRESS = 0x0a,
        RECORD0_USER_ID_ADDRESS = 0x0b,
        RECORD0_PROGRAMMER_VERSION_ADDRESS = 0x10,
        RECORD0_SESSION_TIMESTAMP_ADDRESS = 0x12,
        RECORD1_PROGRAMMER_ID_ADDRESS = 0x15,
        RECORD1_INTERFACE_ID_ADDRESS = 0x16,
        RECORD1_USER_ID_ADDRESS = 0x17,
        RECORD1_PROGRAMMER_VERSION_ADDRESS = 0x1c,
        RECORD1_SESSION_TIMESTAMP_ADDRESS = 0x1e,
        RECORD2_PROGRAMMER_ID_ADDRESS = 0x21,
        RECORD2_INTERFACE_ID_ADDRESS = 0x22,
        RECORD2_USER_ID_ADDRESS = 0x23,
        RECORD2_PROGRAMMER_VERSION_ADDRESS = 0x28,
        RECORD2_SESSION_TIMESTAMP_ADDRESS = 0x2a;

    private const string FEATURE_NAME = "Traceability";

    private void GroupWriteSessionDataToProgrammer(int programmerType, int interfaceType, long userId, SimpleVersion programmerVersion, int timeStamp, NetworkNode node)
    {
        #region Input Validation

        // programmerType and interfaceType must lie in 0..63, the range that 0x3f allows.
        if (programmerType < 0 || programmerType > 0x3f) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.LAMP_PARAMETERS), StringRepository.GetString(StringRepository.STRING.PARAMETER_VALUE_OUT_OF_RANGE)), nameof(programmerType)); }
        if (interfaceType < 0 || interfaceType > 0x3f) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.INTERFACE_TYPE), StringRepository.GetString(StringRepository.STRING.PARAMETER_VALUE_OUT_OF_RANGE)), nameof(interfaceType)); }
        // userId must be below 0xfffff, so the largest accepted value is 0xffffe; it is later
        // split into five bytes.
        if (userId < 0 || userId >= 0xfffff) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.USER_ID), StringRepository.GetString(StringRepository.STRING.USER_ID_OUT_OF_RANGE)), nameof(userId)); }
        // Each version part has its own accepted range: major and micro 0..100, minor 0..13,
        // update 0..63.
        if (programmerVersion.Major < 0 || programmerVersion.Major > 100) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.PROGRAMMER_VERSION_MAJOR), StringRepository.GetString(StringRepository.STRING.INPUT_VALUE_OUT_OF_RANGE)), nameof(programmerVersion)); }
        if (programmerVersion.Minor < 0 || programmerVersion.Minor > 0x0d) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.PROGRAMMER_VERSION_MINOR), StringRepository.GetString(StringRepository.STRING.PARAMETER_VALUE_OUT_OF_RANGE)), nameof(programmerVersion)); }
        if (programmerVersion.Micro < 0 || programmerVersion.Micro > 100) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.PROGRAMMER_VERSION_MICRO), StringRepository.GetString(StringRepository.STRING.INPUT_VALUE_OUT_OF_RANGE)), nameof(programmerVersion)); }
        if (programmerVersion.Update < 0 || programmerVersion.Update > 0x3f) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.PROGRAMMER_VERSION_UPDATE), StringRepository.GetString(StringRepository.STRING.PARAMETER_VALUE_OUT_OF_RANGE)), nameof(programmerVersion)); }
        // Rejects a timeStamp above 106; splitting it into time codes is left to
        // TraceabilityCodec.SplitTimeStamp.
        if (timeStamp > 106) { throw new ArgumentException(string.Format(Strings.LocalizedText, StringRepository.GetString(StringRepository.STRING.TIME_STAMP), StringRepository.GetString(StringRepository.STRING.VALUE_SHOULD_IN_RANGE_OF_0_TO_23_AND_50_TO_56)), nameof(timeStamp)); }

        #endregion Input Validation

        // The byte casts happen only after the range checks, so programmerType and interfaceType
        // cannot wrap; the lambda captures the validated values and the node.
        base.QueueAction(() => WriteSessionDataToProgrammer((byte)programmerType, (byte)interfaceType, userId, programmerVersion.Major, programmerVersion.Minor, programmerVersion.Micro, programmerVersion.Update, timeStamp, node), StringRepository.GetString(StringRepository.STRING.WRITE_SESSION_DATA_TO_PROGRAMMER), ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Queued write action that sends two control commands with the same command byte. The first
    /// carries user id, interface type and programmer type; the second carries the time codes and
    /// the packed programmer version.
    /// </summary>
    private void WriteSessionDataToProgrammer(byte programmerType, byte interfaceType, long userId, int versionMajor, int versionMinor, int versionMicro, int versionUpdate, int timeStamp, NetworkNode node)
    {
        #region Variable Declarations

        // Splits userId into five bytes, least significant first; they are sent most significant
        // first, so 0x12345 goes out as 00 00 01 23 45.
        byte
            userIdByte0 = (byte)((userId >> 0x00) & 0xff),
            userIdByte1 = (byte)((userId >> 0x08) & 0xff),
            userIdByte2 = (byte)((userId >> 0x10) & 0xff),
            userIdByte3 = (byte)((userId >> 0x18) & 0xff),
            userIdByte4 = (byte)((userId >> 0x20) & 0xff),
            programmerVersionByte0,
            programmerVersionByte1,
            timeCodeInHour, timeCodeInMintues, timeCodeInSec;
        ushort programmerVersion;
        byte[] checksumData, writeDataToMemory, timeDataToMemory;
        byte checkSum;
        #endregion Variable Declarations

        #region Write Header Data

        //prepare the data to be sent here
        programmerVersion = (byte)versionMajor;
        programmerVersion = (ushort)((programmerVersion << 0x05) | (byte)versionMinor);
        programmerVersion = (ushort)((programmerVersion << 0x04) | (byte)(versionMicro & 0x0f));
        programmerVersion = (ushort)((programmerVersion << 0x03) | (byte)(versionUpdate & 0x07));

        // The word is sent high byte first: 0x111C becomes programmerVersionByte0 = 0x11 and
        // programmerVersionByte1 = 0x1C.
        programmerVersionByte1 = (byte)(programmerVersion & 0xff);
        programmerVersionByte0 = (byte)((programmerVersion >> 0x08) & 0xff);

        // Hour, minute and second codes come from TraceabilityCodec; part 2 sends them seconds
        // first.
        TraceabilityCodec.SplitTimeStamp(timeStamp, out timeCodeInHour, out timeCodeInMintues, out timeCodeInSec);

        // Unlocked before the first write and locked again after the last; every write in between
        // goes to CONTROL_COMMAND_ENTRY_MB.
        this.UnlockMemoryBank(CONTROL_COMMAND_ENTRY_MB, node);

        // Part 1 parameters: eight bytes written from 0x04. User id fills 0x04–0x08, interface
        // type 0x09 and programmer type 0x0a, and selector 0x00 lands on 0x0b, just before the
        // command byte.
        writeDataToMemory = new byte[]
        {
                userIdByte4,
                userIdByte3,
                userIdByte2,
                userIdByte1,
                userIdByte0,
                interfaceType,
                programmerType,
                WRITE_SESSION_DATA_PART_1
        };

        // Holds only the command byte, which is written to COMMAND_ADDRESS and also fed into the
        // checksum; part 2 reuses it unchanged.
        checksumData = new byte[]{
                START_CONFIGURING_SESSION_CMD
                };

        // Each part follows the same order: parameters, then command byte, then checksum.
        WriteMemoryBank(CONTROL_COMMAND_ENTRY_MB, PARAMETER_7_ADDRESS, writeDataToMemory, node);

        WriteMemoryBank(CONTROL_COMMAND_ENTRY_MB, COMMAND_ADDRESS, checksumData, node);

        // Computed from the parameter bytes together with the command byte, and written to 0x0d as
        // the last step of the part.
        checkSum = Utility.Calculation.CalculateCheckSum(writeDataToMemory, checksumData);

        WriteMemoryBank(CONTROL_COMMAND_ENTRY_MB, CHECKSUM_ADDR, new byte[] { checkSum }, node);

        #endregion Write Header Data

        #region Control Command

        // Part 2 parameters: six bytes from 0x06. Seconds, minutes and hours fill 0x06–0x08, the
        // version high and low bytes 0x09–0x0a, and selector 0x01 lands on 0x0b, the same slot
        // part 1 used.
        timeDataToMemory = new byte[]
        {
                timeCodeInSec,
                timeCodeInMintues,
                timeCodeInHour,
                programmerVersionByte0,
                programmerVersionByte1,
                WRITE_SESSION_DATA_PART_2
        };

        WriteMemoryBank(CONTROL_COMMAND_ENTRY_MB, PARAMETER_5_ADDRESS, timeDataToMemory, node);

        // The command byte is written again for part 2, although its value matches part 1, to keep
        // the parameters-command-checksum order.
        WriteMemoryBank(CONTROL_COMMAND_ENTRY_MB, COMMAND_ADDRESS, checksumData, node);

        // This checksum covers the six part 2 bytes plus the command byte.
        checkSum = Utility.Calculation.CalculateCheckSum(timeDataToMemory, checksumData);

        WriteMemoryBank(CONTROL_COMMAND_ENTRY_MB, CHECKSUM_ADDR, new byte[] { checkSum }, node);

        // Relocks the bank once both parts are written.
        this.LockMemoryBank(CONTROL_COMMAND_ENTRY_MB, node);

        #endregion Control Command
    }

    /// <summary>
    /// Creates a fresh TraceabilityData before queueing the reads, so Traceability at once returns
    /// the new, still empty instance and any earlier log is dropped.
    /// </summary>
    private void GroupCreateTraceabilityData(NetworkNode node)
    {
        _traceabilityData = new TraceabilityData();

        base.QueueAction(() => CreateTraceabilityData(node), "Read traceability data", ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Queued read action. It issues 17 reads of the extended bank, each starting at one field's
    /// address with that field's byte length, and routes every reply to SetTraceabilityData; this
    /// method does not wait for or check the replies.
    /// </summary>
    private void CreateTraceabilityData(NetworkNode node)
    {
        base.ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, SESSION_COUNT_ADDRESS, 2, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, INTERNAL_TIME_CODE_ADDRESS, 3, SetTraceabilityData, node);

        // Record 0 fields; records 1 and 2 repeat the same lengths 12 bytes further on.
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD0_PROGRAMMER_ID_ADDRESS, 1, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD0_INTERFACE_ID_ADDRESS, 1, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD0_USER_ID_ADDRESS, 5, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD0_PROGRAMMER_VERSION_ADDRESS, 2, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD0_SESSION_TIMESTAMP_ADDRESS, 3, SetTraceabilityData, node);

        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD1_PROGRAMMER_ID_ADDRESS, 1, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD1_INTERFACE_ID_ADDRESS, 1, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD1_USER_ID_ADDRESS, 5, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD1_PROGRAMMER_VERSION_ADDRESS, 2, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD1_SESSION_TIMESTAMP_ADDRESS, 3, SetTraceabilityData, node);

        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD2_PROGRAMMER_ID_ADDRESS, 1, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD2_INTERFACE_ID_ADDRESS, 1, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD2_USER_ID_ADDRESS, 5, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD2_PROGRAMMER_VERSION_ADDRESS, 2, SetTraceabilityData, node);
        ReadMemoryBank((ushort)Banks.EXTENDED_MEMORY, RECORD2_SESSION_TIMESTAMP_ADDRESS, 3, SetTraceabilityData, node);
    }

    /// <summary>
    /// Callback for every read queued by CreateTraceabilityData. The reply's start address alone
    /// selects the field, which works because each read starts at a distinct address; values go
    /// into whatever instance _traceabilityData holds when the reply is handled.
    /// </summary>
    private void SetTraceabilityData(CommLayerInterface.CommunicationMessage message)
    {
        int[] version;

        switch (message.Addr)
        {
            case SESSION_COUNT_ADDRESS:

                // Two bytes, big-endian: 0x01, 0x2C gives 256 + 44 = 300.
                _traceabilityData.SessionCount = (message.Data[0x00] << 0x08) + message.Data[0x01];
                break;
            case INTERNAL_TIME_CODE_ADDRESS:

                // Three bytes, big-endian: 0x01, 0x00, 0x05 gives 65536 + 5 = 65541.
                _traceabilityData.InternalTimeCode =
                (message.Data[0x00] << 0x10) + (message.Data[0x01] << 0x08) + message.Data[0x02];
                break;
            case RECORD0_SESSION_TIMESTAMP_ADDRESS:

                // TraceabilityCodec decodes the three timestamp bytes and stores the result on
                // record 0 directly.
                TraceabilityCodec.SetSessionTimeStamp(message.Data[0x00], message.Data[0x01], message.Data[0x02], _traceabilityData.TraceabilityRecords[0x00]);

                break;
            case RECORD0_USER_ID_ADDRESS:

                // The five user id bytes are passed to ComposeUserId in the order they were read
                // from the bank.
                _traceabilityData.TraceabilityRecords[0x00].UserId = TraceabilityCodec.ComposeUserId(message.Data[0x00], message.Data[0x01], message.Data[0x02], message.Data[0x03], message.Data[0x04]);

                break;
            case RECORD0_INTERFACE_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x00].InterfaceId = message.Data[0x00];
                break;
            case RECORD0_PROGRAMMER_VERSION_ADDRESS:

                // DecodeVersion gets the stored word's high byte and low byte and returns major,
                // minor, micro and update at indices 0 to 3.
                version= TraceabilityCodec.DecodeVersion(message.Data[0x00], message.Data[0x01]);

                _traceabilityData.TraceabilityRecords[0x00].ProgrammerVersionMajor = version[0x00];
                _traceabilityData.TraceabilityRecords[0x00].ProgrammerVersionMinor = version[0x01];
                _traceabilityData.TraceabilityRecords[0x00].ProgrammerVersionMicro = version[0x02];
                _traceabilityData.TraceabilityRecords[0x00].ProgrammerVersionUpdate = version[0x03];

                break;
            case RECORD0_PROGRAMMER_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x00].ProgrammerId = message.Data[0x00];
                break;
            // Records 1 and 2 are handled like record 0, each at its own addresses and index.
            case RECORD1_PROGRAMMER_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x01].ProgrammerId = message.Data[0x00];
                break;
            case RECORD1_INTERFACE_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x01].InterfaceId = message.Data[0x00];
                break;
            case RECORD1_USER_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x01].UserId = TraceabilityCodec.ComposeUserId(message.Data[0x00], message.Data[0x01], message.Data[0x02],
                    message.Data[0x03], message.Data[0x04]);

                break;
            case RECORD1_PROGRAMMER_VERSION_ADDRESS:

                var recordVersion = TraceabilityCodec.DecodeVersion(message.Data[0x00], message.Data[0x01]);
                _traceabilityData.TraceabilityRecords[0x01].ProgrammerVersionMajor = recordVersion[0x00];
                _traceabilityData.TraceabilityRecords[0x01].ProgrammerVersionMinor = recordVersion[0x01];
                _traceabilityData.TraceabilityRecords[0x01].ProgrammerVersionMicro = recordVersion[0x02];
                _traceabilityData.TraceabilityRecords[0x01].ProgrammerVersionUpdate = recordVersion[0x03];
                break;
            case RECORD1_SESSION_TIMESTAMP_ADDRESS:

                TraceabilityCodec.SetSessionTimeStamp(message.Data[0x00], message.Data[0x01], message.Data[0x02], _traceabilityData.TraceabilityRecords[0x01]);

                break;
            case RECORD2_SESSION_TIMESTAMP_ADDRESS:

                TraceabilityCodec.SetSessionTimeStamp(message.Data[0x00], message.Data[0x01], message.Data[0x02], _traceabilityData.TraceabilityRecords[0x02]);
                break;
            case RECORD2_PROGRAMMER_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x02].ProgrammerId = message.Data[0x00];
                break;
            case RECORD2_INTERFACE_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x02].InterfaceId = message.Data[0x00];
                break;
            case RECORD2_USER_ID_ADDRESS:

                _traceabilityData.TraceabilityRecords[0x02].UserId = TraceabilityCodec.ComposeUserId(message.Data[0x00], message.Data[0x01], message.Data[0x02],
                    message.Data[0x03], message.Data[0x04]);
                break;
            case RECORD2_PROGRAMMER_VERSION_ADDRESS:

                var recordSteVersion = TraceabilityCodec.DecodeVersion(message.Data[0x00], message.Data[0x01]);
                _traceabilityData.TraceabilityRecords[0x02].ProgrammerVersionMajor = recordSteVersion[0x00];
                _traceabilityData.TraceabilityRecords[0x02].ProgrammerVersionMinor = recordSteVersion[0x01];
                _traceabilityData.TraceabilityRecords[0x02].ProgrammerVersionMicro = recordSteVersion[0x02];
                _traceabilityData.TraceabilityRecords[0x02].ProgrammerVersionUpdate = recordSteVersion[0x03];
                break;
            // Replies from any other address are ignored, so a read whose address has no case here
            // fills nothing.
            default:
                break;
        }
    }
}
