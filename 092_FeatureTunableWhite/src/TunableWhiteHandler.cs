/*
 * Reads and writes a tunable-white feature's settings on a network node through memory-bank reads
 * and writes inherited from the base class, and turns the returned bytes into rows of the
 * FeatureData tables keyed by FeatureSet.TunableWhite entries. The Clear and Requery methods queue
 * read-only actions through QueueAction, and each read names a parse callback that receives the
 * CommunicationMessage. The parsers append rows rather than replace them, so a table is cleared
 * before a fresh read if it should hold only one set of values. Two-byte fields are assembled by
 * ReadUShort, which picks two byte positions from the message data.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;
using Utility;

class TunableWhiteHandler : l
{
    public TunableWhiteHandler(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Lists the two bank identifiers that the duty-cycle and Tc-offset reads and the two write
    /// methods use; the bank read by the flex-tune methods is not in this list.
    /// </summary>
    public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
    {
        return new System.Collections.Generic.List<ushort>
        {
            (ushort)cl.qu(110),
            (ushort)cl.qu(111),
        };
    }

    /// <summary>
    /// Empties every table that ParseTunableWhiteMessage fills, then queues ReadDutyCycleData as a
    /// read-only action under the Values entry. Clearing first matters because the parsers only
    /// append rows. TcOffset and FlexTuneProperties are left as they are.
    /// </summary>
    internal override void ClearValuesData(NetworkLayout.NetworkNode node)
    {
        //Configuration Method 
        this.FeatureData[FeatureSet.TunableWhite.ConfigurationMethod].Clear();

        // Cool values
        this.FeatureData[FeatureSet.TunableWhite.CoolX].Clear();
        this.FeatureData[FeatureSet.TunableWhite.CoolY].Clear();
        this.FeatureData[FeatureSet.TunableWhite.TcPhysicalCoolest].Clear();
        this.FeatureData[FeatureSet.TunableWhite.CoolRatedLm].Clear();
        this.FeatureData[FeatureSet.TunableWhite.CoolRatedCurrent].Clear();

        // Warm values
        this.FeatureData[FeatureSet.TunableWhite.WarmX].Clear();
        this.FeatureData[FeatureSet.TunableWhite.WarmY].Clear();
        this.FeatureData[FeatureSet.TunableWhite.TcPhysicalWarmest].Clear();
        this.FeatureData[FeatureSet.TunableWhite.WarmRatedLm].Clear();
        this.FeatureData[FeatureSet.TunableWhite.WarmRatedCurrent].Clear();

        this.FeatureData[FeatureSet.TunableWhite.LightOutputOverTc].Clear();
        this.FeatureData[FeatureSet.TunableWhite.PowerOnTc].Clear();

        this.FeatureData[FeatureSet.TunableWhite.CoolAOC].Clear();
        this.FeatureData[FeatureSet.TunableWhite.WarmAOC].Clear();

        this.FeatureData[FeatureSet.TunableWhite.DutyCycles].Clear();

        this.FeatureData[FeatureSet.TunableWhite.TcCoolest].Clear();
        this.FeatureData[FeatureSet.TunableWhite.TcWarmest].Clear();
        this.FeatureData[FeatureSet.TunableWhite.SystemFailureTc].Clear();

        // Read values
        QueueAction(() => { ReadDutyCycleData(node); }, FeatureSet.TunableWhite.Values, ReadWriteStatus.ReadOnly, node);
    }

    /// <summary>
    /// Same clear-then-queue pattern for the flex-tune table, starting from the flag read so that
    /// the table ends up with one new row.
    /// </summary>
    internal override void ClearFlexTuneData(NetworkLayout.NetworkNode node)
    {
        this.FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Clear();
        QueueAction(() => { ReadFlexTuneFlags(node); }, FeatureSet.TunableWhite.FlexTuneProperties, ReadWriteStatus.ReadOnly, node);
    }

    /// <summary>
    /// Queues the status read directly and skips the flag check in ParseFlexTuneFlags. The table is
    /// not cleared here, so the new row is added after any existing ones.
    /// </summary>
    internal override void RequeryFlexTuneStatus(NetworkLayout.NetworkNode node)
    {
        QueueAction(() => { ReadFlexTuneStatus(node); }, FeatureSet.TunableWhite.FlexTuneProperties, ReadWriteStatus.ReadOnly, node);
    }

    protected override void ReadFlexTuneFlags(NetworkLayout.NetworkNode node)
    {
        // Reads one byte at offset 0 of the flex-tune bank; ParseFlexTuneFlags then decides
        // whether a second read follows.
        this.ReadMemoryBank((ushort)cl.qu(112),
                            0,
                            1,
                            new Action<CommunicationMessage>(this.ParseFlexTuneFlags),
                            node);
    }

    protected override void ReadFlexTuneStatus(NetworkLayout.NetworkNode node)
    {
        // Reads one byte from the same bank as ReadFlexTuneFlags, at the offset whose value
        // ParseFlexTuneFlags compares the flag byte against.
        this.ReadMemoryBank((ushort)cl.qu(112),
                            (byte)cl.qu(17),
                            1,
                            new Action<CommunicationMessage>(this.ParseFlexTuneProperty),
                            node);
    }

    protected override void ReadDutyCycleData(NetworkLayout.NetworkNode node)
    {
        // Both the start offset and the length come from cl.qu, and the returned message is handed
        // to ft rather than to ParseTunableWhiteMessage.
        this.ReadMemoryBank((ushort)cl.qu(110),
                            (byte)cl.qu(12),
                            (byte)cl.qu(10),
                            new Action<CommunicationMessage>(this.ft),
                            node);
    }

    protected override void ReadTcOffset(NetworkLayout.NetworkNode node)
    {
        // Reads two bytes, which ParseTcOffset combines into a signed value.
        this.ReadMemoryBank((ushort)cl.qu(111),
                            (byte)cl.qu(12),
                            2,
                            new Action<CommunicationMessage>(this.ParseTcOffset),
                            node);
    }

    protected override void WriteDutyCycleData(byte[] values, NetworkLayout.NetworkNode node)
    {
        // The write sits between an unlock and a lock of the same bank, so the bank is locked
        // again once the values are written. It starts at the same offset that ReadDutyCycleData
        // reads from.
        this.UnlockMemoryBank((ushort)cl.qu(110), node);
        this.WriteMemoryBank((ushort)cl.qu(110),
                                (byte)cl.qu(12),
                                values,
                                node);
        this.LockMemoryBank((ushort)cl.qu(110), node);
    }

    protected override void WriteBank111Values(byte[] values, NetworkLayout.NetworkNode node)
    {
        // Same unlock, write, lock sequence as WriteDutyCycleData, aimed at the bank that
        // ReadTcOffset reads and starting at the same offset.
        this.UnlockMemoryBank((ushort)cl.qu(111), node);
        this.WriteMemoryBank((ushort)cl.qu(111),
                            (byte)cl.qu(12),
                            values,
                            node);
        this.LockMemoryBank((ushort)cl.qu(111), node);
    }

    protected override void ParseTunableWhiteMessage(CommunicationMessage message)
    {
        // Byte 0 is stored unconverted as the configuration method. Every field below goes into
        // its own table as a one-column row, except the duty cycles, which use two columns.
        byte activeSelectionCheckMask = message.Data[0];
        this.FeatureData[FeatureSet.TunableWhite.ConfigurationMethod].Rows.Add(new object[] { activeSelectionCheckMask });

        { // Cool CCT
            // Cool x is the only field read from literal positions, 1 and 2; every later position
            // comes from cl.qu.
            ushort coolX = ReadUShort(message, 1, 2);
            this.FeatureData[FeatureSet.TunableWhite.CoolX].Rows.Add(new object[] { coolX });

            ushort coolY = ReadUShort(message, cl.qu(11), cl.qu(12));
            this.FeatureData[FeatureSet.TunableWhite.CoolY].Rows.Add(new object[] { coolY });

            ushort tcPhysicalCoolest = ReadUShort(message, cl.qu(13), cl.qu(14));
            this.FeatureData[FeatureSet.TunableWhite.TcPhysicalCoolest].Rows.Add(new object[] { tcPhysicalCoolest });
        }

        { // Cool Rated Lumens
            ushort coolRatedLumens = ReadUShort(message, cl.qu(15), cl.qu(16));
            this.FeatureData[FeatureSet.TunableWhite.CoolRatedLm].Rows.Add(new object[] { coolRatedLumens });

            ushort coolRatedCurrent = ReadUShort(message, cl.qu(17), cl.qu(18));
            this.FeatureData[FeatureSet.TunableWhite.CoolRatedCurrent].Rows.Add(new object[] { coolRatedCurrent });
        }

        { // Warm CCT
            ushort warmX = ReadUShort(message, cl.qu(19), cl.qu(20));
            this.FeatureData[FeatureSet.TunableWhite.WarmX].Rows.Add(new object[] { warmX });

            ushort warmY = ReadUShort(message, cl.qu(21), cl.qu(22));
            this.FeatureData[FeatureSet.TunableWhite.WarmY].Rows.Add(new object[] { warmY });

            ushort tcPhysicalWarmest = ReadUShort(message, cl.qu(23), cl.qu(24));
            this.FeatureData[FeatureSet.TunableWhite.TcPhysicalWarmest].Rows.Add(new object[] { tcPhysicalWarmest });
        }

        { // Warm Rated Lumens
            ushort warmRatedLumens = ReadUShort(message, cl.qu(25), cl.qu(26));
            this.FeatureData[FeatureSet.TunableWhite.WarmRatedLm].Rows.Add(new object[] { warmRatedLumens });

            ushort warmRatedCurrent = ReadUShort(message, cl.qu(27), cl.qu(28));
            this.FeatureData[FeatureSet.TunableWhite.WarmRatedCurrent].Rows.Add(new object[] { warmRatedCurrent });
        }

        { // Light Output and Power-On TC
            // A single byte stored without conversion, unlike the two-byte fields around it.
            this.FeatureData[FeatureSet.TunableWhite.LightOutputOverTc].Rows.Add(new object[] { message.Data[cl.qu(29)] });

            ushort powerOnTc = ReadUShort(message, cl.qu(30), cl.qu(31));
            this.FeatureData[FeatureSet.TunableWhite.PowerOnTc].Rows.Add(new object[] { powerOnTc });
        }

        { // Cool and Warm AOC
            ushort coolAOC = ReadUShort(message, cl.qu(38), cl.qu(39));
            this.FeatureData[FeatureSet.TunableWhite.CoolAOC].Rows.Add(new object[] { coolAOC });

            ushort warmAOC = ReadUShort(message, cl.qu(40), cl.qu(41));
            this.FeatureData[FeatureSet.TunableWhite.WarmAOC].Rows.Add(new object[] { warmAOC });
        }

        { // Duty cycles
            var dutyCycleData = this.FeatureData[FeatureSet.TunableWhite.DutyCycles].Rows;
            // key runs 42, 45 and so on up to 102, giving 21 rows. Each row pairs the byte at
            // cl.qu(key) with the two-byte value from cl.qu(key + 1) and cl.qu(key + 2); for key
            // 42 that is cl.qu(42), then cl.qu(43) and cl.qu(44).
            for (int key = 42; key <= 102; key += 3)
            {
                dutyCycleData.Add(new object[] { message.Data[cl.qu(key)], ReadUShort(message, cl.qu(key + 1), cl.qu(key + 2)) });
            }
        }

        { // Tc range and failure Tc
            // These fields use keys 32 to 37 although they are parsed after the duty cycles. The
            // order does not change the stored values, since each field goes into its own table.
            ushort tcCoolest = ReadUShort(message, cl.qu(32), cl.qu(33));
            this.FeatureData[FeatureSet.TunableWhite.TcCoolest].Rows.Add(new object[] { tcCoolest });

            ushort tcWarmest = ReadUShort(message, cl.qu(34), cl.qu(35));
            this.FeatureData[FeatureSet.TunableWhite.TcWarmest].Rows.Add(new object[] { tcWarmest });

            ushort systemFailureTc = ReadUShort(message, cl.qu(36), cl.qu(37));
            this.FeatureData[FeatureSet.TunableWhite.SystemFailureTc].Rows.Add(new object[] { systemFailureTc });
        }
    }

    private static ushort ReadUShort(CommunicationMessage message, int firstIndex, int secondIndex)
    {
        // The byte at firstIndex goes into element 0 and the byte at secondIndex into element 1,
        // and Conversion.ToUShort decides the byte order. An index beyond message.Data makes the
        // array access throw.
        byte[] bytes = new byte[2];
        bytes[0] = message.Data[firstIndex];
        bytes[1] = message.Data[secondIndex];
        return Conversion.ToUShort(bytes);
    }

    protected override void ParseTcOffset(CommunicationMessage message)
    {
        // Same two-byte assembly as ReadUShort, but from fixed positions 0 and 1 and converted
        // with Conversion.ToShort, so the offset can be negative.
        byte[] tcOffsetBytes = new byte[2];
        tcOffsetBytes[0] = message.Data[0];
        tcOffsetBytes[1] = message.Data[1];
        short tcOffset = Conversion.ToShort(tcOffsetBytes);
        this.FeatureData[FeatureSet.TunableWhite.TcOffset].Rows.Add(new object[] { tcOffset });
    }

    protected override void ParseFlexTuneFlags(CommunicationMessage message)
    {
        byte activeSelectionCheckMask = message.Data[0];

        // When the flag byte equals cl.qu(17), a second one-byte read fetches the property for
        // message.Node, the node the flag came from; otherwise 0 is stored at once. Either path
        // adds one row to FlexTuneProperties.
        if (activeSelectionCheckMask == cl.qu(17))
        {
            ReadMemoryBank((ushort)cl.qu(112),
                            (byte)cl.qu(17),
                            1,
                            new Action<CommunicationMessage>(this.ParseFlexTuneProperty),
                            message.Node);
        }
        else
        {
            this.FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Rows.Add(new object[] { 0 });
        }
    }

    protected override void ParseFlexTuneProperty(CommunicationMessage message)
    {
        // Stores the raw first byte of the reply as the flex-tune property.
        this.FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Rows.Add(new object[] { message.Data[0] });
    }
}
