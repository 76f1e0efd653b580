/*
 * Converts between raw memory-bank bytes and traceability values: a 16-bit version word split into
 * four packed fields, five bytes joined most significant first into a user id, and a time stamp
 * split into, or rebuilt from, three bytes.
 */
using FeaturesHandler;

// ReSharper disable once CheckNamespace
internal static class TraceabilityCodec {

    /// <summary>
    /// Field widths are 4, 5, 4 and 3 bits from the top; bytes 0x12 and 0x34 give 0x1234 and decode
    /// to {1, 4, 6, 4}.
    /// </summary>
    internal static int[] DecodeVersion( byte versionMsb, byte versionLsb ) {
        int iVersionMsb = versionMsb << 8;
        int version = iVersionMsb + versionLsb;
        int[] versions = new int[4];
        versions[0] = ( version & 0xF000 ) >> 12;
        versions[1] = ( version & 0x0F80 ) >> 7;
        versions[2] = ( version & 0x0078 ) >> 3;
        versions[3] = ( version & 0x0007 );
        return versions;
    }

    /// <summary>
    /// Bytes 01 02 03 04 05 give 0x0102030405, a value of up to 40 bits.
    /// </summary>
    internal static long ComposeUserId( byte userIdByte0Msb, byte userIdByte1, byte userIdByte2, byte userIdByte3, byte userIdByte4Lsb ) {
        var eData0 = ( ( long ) userIdByte0Msb << 32 ) + ( ( long ) userIdByte1 << 24 );
        var eData1 = ( ( long ) userIdByte2 << 16 ) + ( ( long ) userIdByte3 << 8 );
        var eData2 = ( long ) userIdByte4Lsb;
        return eData0 + eData1 + eData2;
    }

    /// <summary>
    /// Only the low 24 bits are kept; anything above them is dropped by the shifts and masks.
    /// </summary>
    internal static void SplitTimeStamp( int timeStamp, out byte timeStampByte2Lsb, out byte timeStampByte1, out byte timeStampByte0Msb ) {
        timeStampByte2Lsb = ( byte ) ( timeStamp & 0xFF );
        timeStampByte1 = ( byte ) ( ( timeStamp >> 8 ) & 0xFF );
        timeStampByte0Msb = ( byte ) ( ( timeStamp >> 16 ) & 0xFF );
    }

    internal static void SetSessionTimeStamp( byte timeStampByte0Msb, byte timeStampByte1, byte timeStampByte2Lsb, TraceabilityRecord record ) {
        record.SessionTimeStamp = ( timeStampByte0Msb << 16 ) + ( timeStampByte1 << 8 ) + timeStampByte2Lsb;
    }
}
