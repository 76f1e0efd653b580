using System;
using System.Globalization;
using System.Text;

namespace Utility
{
    /// <summary>
    ///     A set of all converstions used for the server.
    /// </summary>
    public static class Conversion
    {
        /// <summary>
        ///     Tries the parse a hex string to byte array. Does not throw exception.
        /// </summary>
        /// <param name="value">The hex string.</param>
        /// <param name="result">The result.</param>
        /// <returns>
        ///     True if the string was able to get converted, and false otherwise.
        /// </returns>
        public static bool TryParseHexStringToByteArray(string value, out byte[] result)
        {
            // initialize as empty
            result = new byte[0];

            // Only FormatException and ArgumentException are caught here; any other exception from
            // the parse still reaches the caller.
            try
            {
                // CONVERT
                result = ParseHexStringToByteArray(value);
            }
            catch (FormatException)
            {
                // A pair that is not valid hex lands here, leaving result as the empty array.
                return false;
            }
            catch (ArgumentException)
            {
                // An empty or odd-length string lands here, also leaving result empty.
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Parses the hex string to byte array.
        /// </summary>
        /// <param name="value">The string to be converted.</param>
        /// <returns>The converted result.</returns>
        /// <exception cref="System.FormatException">
        ///     Could not convert to byte.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        ///     Argument does not have even number of hex chars or empty.
        /// </exception>
        public static byte[] ParseHexStringToByteArray(string value)
        {
            // CHECK FOR EMPTY
            if (value == string.Empty)
            {
                throw new ArgumentException(Strings.EmptyArgument);
            }

            // Every "0x" in the string is removed, not only a leading one, so "0x1F0x2A" parses as
            // "1F2A" into two bytes.
            var hexString = value.Replace("0x", string.Empty);

            // CHECK EVEN
            if (hexString.Length % 2 != 0)
            {
                // The length check comes after the prefix is removed, so "0x1F" counts as two
                // digits and passes.
                throw new ArgumentException(Strings.NotEvenNumberOfHexadecimals);
            }

            // INITIALIZE
            var result = new byte[hexString.Length / 2];

            // INITIALIZE
            var index = 0;

            // CONVERT
            while (index < hexString.Length)
            {
                // GET
                var hexPair = hexString.Substring(index, 2);

                // Convert.ToByte's own FormatException is rethrown with the message from Strings
                // so callers see one consistent error.
                try
                {
                    // ADD
                    result[index / 2] = Convert.ToByte(hexPair, 16);
                }
                catch (FormatException)
                {
                    throw new FormatException(Strings.FormatExceptionConvertByte);
                }

                // Each step consumes two characters, so result[index / 2] fills every output byte
                // exactly once.
                index += 2;
            }

            // RETURN
            return result;
        }

        /// <summary>
        ///     Parses the byte array to hex string.
        /// </summary>
        /// <param name="bytes">The byte array to be converted.</param>
        /// <returns>The converted string.</returns>
        public static string ParseByteArrayToHexString(byte[] bytes)
        {
            // SETUP A STRINGBUILDER
            var stringbuilder = new StringBuilder();

            // LOOP THROUGH
            for (var i = 0; i < bytes.Length; i++)
            {
                // GET
                var temp = bytes[i];

                // CONVERT TO STRING
                stringbuilder.Append(temp.ToString("X2"));
            }

            // RETURN
            return stringbuilder.ToString();
        }

        /// <summary>
        ///     Converts an unsigned long into a byte array of BCD/packed BCD
        ///     representation. Only will work if the size of the value can exactly
        ///     fit into a byte array length.
        /// </summary>
        /// <param name="numberToConvert">The number to convert.</param>
        /// <param name="paddingCharacter">A character to pad it with.</param>
        /// <returns>The BCD byte array.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     The padding character is not a decimal digit.
        /// </exception>
        public static byte[] ConvertUnsignedLongToBcd(
            ulong numberToConvert,
            char paddingCharacter = '0')
        {
            // CHECK THE PADDING CHARACTER
            if (paddingCharacter < '0' || paddingCharacter > '9')
            {
                // Only '0' to '9' are accepted, because the padding digit becomes a nibble through
                // byte.Parse below.
                throw new ArgumentOutOfRangeException(
                    "numberToConvert",
                    "The number to be converted is a float or not an integer.");
            }

            // COULD CONVERT
            var stringReadyForConversion =
                numberToConvert.ToString(CultureInfo.InvariantCulture);

            // IF ODD PAD WITH ONE ZERO TO THE LEFT
            if (!Calculation.IsEven(stringReadyForConversion.Length))
            {
                // Packed digits need an even count. For 12345 the text becomes "012345" and yields
                // 0x01 0x23 0x45; a padding of '9' would give 0x91 0x23 0x45 instead.
                stringReadyForConversion =
                    stringReadyForConversion.PadLeft(
                        stringReadyForConversion.Length + 1,
                        paddingCharacter);
            }

            // INITIALIZE THE RESULT
            var result = new byte[stringReadyForConversion.Length / 2];

            // LOOP FOR EVERY TWO CHARACTERS
            for (var i = 0; i < stringReadyForConversion.Length / 2; i++)
            {
                // GET THE FIRST CHARACTER
                var temp = stringReadyForConversion[i * 2];

                // MOVE TO LEFT FOUR BITS, ASSIGN AS THE FIRST PART OF THE BYTE
                var aByte = (byte)(byte.Parse(temp.ToString(CultureInfo.InvariantCulture)) << 4);

                // GET THE SECOND CHARACTER
                temp = stringReadyForConversion[i * 2 + 1];

                // COMBINE THE NIBBLE
                aByte |= byte.Parse(temp.ToString(CultureInfo.InvariantCulture));

                // ASSIGN
                result[i] = aByte;
            }

            // RETURN IT
            return result;
        }

        /// <summary>
        ///     Converts an unsigned long into a byte array of BCD/packed BCD
        ///     representation and pads the left with the specified character. This
        ///     is useful for padding a byte arrays with zeros (or anything else).
        /// </summary>
        /// <param name="numberToConvert">The number to convert.</param>
        /// <param name="paddingCharacter">The character used for pasdding.</param>
        /// <param name="arrayLength">The desired length of the output
        /// array.</param>
        /// <returns>A byte array in BCD notation with left padding.</returns>
        public static byte[] ConvertUnsignedLongToBcdWithLeftPadding(
            ulong numberToConvert,
            int arrayLength,
            char paddingCharacter = '0')
        {
            // Two decimal digits fit in each byte. For example, arrayLength 2 allows up to four
            // digits, so 12345 with arrayLength 2 throws here.
            if (arrayLength * 2 <
                numberToConvert.ToString(CultureInfo.InvariantCulture).Length)
            {
                throw new ArgumentException(
                    Strings.ConvertUnsignedLongToBcdArrayLengthLessThan);
            }

            // This array may already hold one padding nibble when the digit count is odd.
            var convertedLong = ConvertUnsignedLongToBcd(
                numberToConvert,
                paddingCharacter);

            var result = new byte[arrayLength];

            // This is the number of whole padding bytes needed in front. For 12345 with
            // arrayLength 4 it is 4 - 3 = 1.
            var startPosition = result.Length - convertedLong.Length;

            for (var i = 0; i < result.Length; i++)
            {
                // Bytes before startPosition hold padding, and the rest copy the packed number
                // unchanged, keeping it right-aligned.
                if (i < startPosition)
                {
                    // SIMPLY PAD
                    var paddingByte =
                        byte.Parse(paddingCharacter.ToString(CultureInfo.InvariantCulture));

                    // Both nibbles get the padding digit, so '0' gives 0x00 and '9' gives 0x99.
                    // The example above becomes 0x00 0x01 0x23 0x45.
                    result[i] = (byte)((paddingByte << 4) | paddingByte);

                    continue;
                }

                // ASSIGN
                result[i] = convertedLong[i - startPosition];
            }

            return result;
        }

        /// <summary>
        ///     Converts an unsigned short (16 bits) into a byte array in big endian notation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A byte array.</returns>
        public static byte[] ToBigEndianByteArray(this ushort value)
        {
            var result = new byte[2];

            // The high byte goes first, so 0x1234 becomes 0x12 0x34.
            result[0] = (byte)(value >> 8);

            // The cast keeps only the low eight bits.
            result[1] = (byte)value;

            return result;
        }

        /// <summary>
        ///     Converts the an integer to byte array.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The byte array.</returns>
        public static byte[] ToByteArray(this int[] value)
        {
            var result = new byte[value.Length * 4];

            // BlockCopy copies raw memory, so each int comes out in the host's byte order, four
            // bytes per element.
            Buffer.BlockCopy(value, 0, result, 0, result.Length);

            return result;
        }

        /// <summary>
        ///     Converts an signed short (16 bits) into a byte array in big endian notation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A byte array.</returns>
        public static byte[] ToBigEndianByteArray(this short value)
        {
            var result = new byte[2];

            // For a short, the shift is arithmetic and keeps the sign, but the cast keeps only the
            // low eight bits, so -2 (0xFFFE) becomes 0xFF 0xFE.
            result[0] = (byte)(value >> 8);

            result[1] = (byte)value;

            return result;
        }

        /// <summary>
        ///     Converts an unsigned short (16 bits) into
        ///     a little endian byte array.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A byte array.</returns>
        public static byte[] ToLittleEndianByteArray(this ushort value)
        {
            var result = new byte[2];

            // The low byte goes first, so 0x1234 becomes 0x34 0x12.
            result[0] = (byte)value;

            result[1] = (byte)(value >> 8);

            return result;
        }

        /// <summary>
        ///     Converts an signed short (16 bits) into
        ///     a little endian byte array.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A byte array.</returns>
        public static byte[] ToLittleEndianByteArray(this short value)
        {
            var result = new byte[2];

            // -2 becomes 0xFE 0xFF.
            result[0] = (byte)value;

            result[1] = (byte)(value >> 8);

            return result;
        }

        /// <summary>
        ///     Converts an unsigned integer (32 bits) into a
        ///     byte array in big endian notation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A byte array.</returns>
        public static byte[] ToBigEndianByteArray(this uint value)
        {
            var result = new byte[4];

            // The bytes are filled from the lowest, so 0x12345678 becomes 0x12 0x34 0x56 0x78.
            result[3] = (byte)value;

            result[2] = (byte)(value >> 8);

            result[1] = (byte)(value >> 16);

            result[0] = (byte)(value >> 24);

            return result;
        }

        /// <summary>
        ///     Converts an unsigned integer (32 bits) into a
        ///     byte array in little endian notation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A byte array.</returns>
        public static byte[] ToLittleEndianByteArray(this uint value)
        {
            var result = new byte[4];

            // 0x12345678 becomes 0x78 0x56 0x34 0x12.
            result[0] = (byte)value;

            result[1] = (byte)(value >> 8);

            result[2] = (byte)(value >> 16);

            result[3] = (byte)(value >> 24);

            return result;
        }

        /// <summary>
        ///     Converts a boolean to an unsigned byte.
        /// </summary>
        /// <param name="value">The value to transform.</param>
        /// <returns>An unsigned byte; boolean true = 1, false = 0.</returns>
        public static byte ToByte(this bool value)
        {
            return value == true ? (byte)1 : (byte)0;
        }

        /// <summary>
        ///     Converts an array of bytes into an unsigned integer. The array
        ///     receives a 4 byte limit. Anything above that will throw an
        ///     exception.
        /// </summary>
        /// <param name="bigEndianBytes">A byte array.</param>
        /// <returns>An unsigned integer.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     bigEndianBytes - The number of bytes is either 0 or not in the
        ///     range (1 - 4).
        /// </exception>
        public static uint ToUInt(this byte[] bigEndianBytes)
        {
            // A length of 1 to 4 bytes guarantees the first shift is at most 24, so no byte is
            // shifted out of the 32-bit result.
            if (bigEndianBytes.Length == 0 || bigEndianBytes.Length > 4)
            {
                throw new ArgumentOutOfRangeException(
                    Strings.ToShortParamName,
                    Strings.ConversionToUIntBigEndianBytesLength);
            }

            var result = 0U;

            // The first byte is the most significant. For 3 bytes the shifts run 16, 8, 0, so 0x12
            // 0x34 0x56 gives 0x123456.
            var shiftingValue = 8 * (bigEndianBytes.Length - 1);

            // After the last byte the shift reaches 0, so the masked shift on the next line never
            // sees a negative count during the loop.
            for (var i = 0; i < bigEndianBytes.Length; i++)
            {
                // ADD
                result += (uint)bigEndianBytes[i] << (shiftingValue & 0x1f);

                // NEXT LOWER BYTE
                shiftingValue = shiftingValue - 8;
            }

            return result;
        }

        /// <summary>
        ///     Converts an array of bytes into an unsigned short. The array
        ///     receives a 4 byte limit. Anything above that will throw an
        ///     exception.
        /// </summary>
        /// <param name="bigEndianBytes">A byte array.</param>
        /// <returns>An unsigned short.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     bigEndianBytes - The number of bytes is either 0 or not in the
        ///     range (1 - 4).
        /// </exception>
        public static ushort ToUShort(this byte[] bigEndianBytes)
        {
            // This is the same length rule as ToUInt, checked here so the exception names this
            // method's parameter.
            if (bigEndianBytes.Length == 0 || bigEndianBytes.Length > 4)
            {
                throw new ArgumentOutOfRangeException(
                    Strings.ToUShortParamName,
                    Strings.ConversionToUIntBigEndianBytesLength);
            }

            // The cast keeps the low 16 bits, so for 3 or 4 bytes the leading bytes are dropped.
            // For example, 0x01 0x02 0x03 gives 0x0203.
            return (ushort)bigEndianBytes.ToUInt();
        }

        /// <summary>
        ///     Converts an array of bytes into an signed short. The array receives
        ///     a 4 byte limit. Anything above that will throw an exception.
        /// </summary>
        /// <param name="bigEndianBytes">A byte array.</param>
        /// <returns>A signed short.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     bigEndianBytes - The number of bytes is either 0 or not in the
        ///     range (1 - 4).
        /// </exception>
        public static short ToShort(this byte[] bigEndianBytes)
        {
            if (bigEndianBytes.Length == 0 || bigEndianBytes.Length > 4)
            {
                throw new ArgumentOutOfRangeException(
                    Strings.ToIntParamName,
                    Strings.ConversionToUIntBigEndianBytesLength);
            }

            // The cast keeps the low 16 bits and reads bit 15 as the sign, so 0xFF 0xFE gives -2.
            return (short)bigEndianBytes.ToUInt();
        }
    }
}
