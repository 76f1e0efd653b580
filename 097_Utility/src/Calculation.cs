/*
 * Holds independent static helpers with no shared state. The first group converts between
 * temperature and resistance for an NTC thermistor using the beta equation, optionally with a
 * series resistor. The second computes checksums and CRCs over byte arrays. The rest are bit and
 * parity tests and a solar-midnight estimate. The integer thermistor wrappers call the double
 * versions, and the inverted CRC calls the plain 8-bit CRC.
 */
using System;
using System.Collections.Generic;

namespace Utility
{
    public static class Calculation
    {
        /// <summary>
        /// Beta equation with a 25 °C (298.15 K) reference, where resistanceValue is the resistance
        /// at that reference. For example, 25 °C gives an exponent of 0, so the NTC part equals
        /// resistanceValue exactly, and seriesResistor is then added.
        /// </summary>
        public static double TemperatureToResistanceDouble(double temp, int betaValue, int resistanceValue, int seriesResistor = 0)
        {
            var kelvinTemp = temp + 273.15;
            var ntcResistance = resistanceValue * Math.Pow(Math.E, betaValue * ((1.0 / kelvinTemp) - (1.0 / 298.15)));
            return ntcResistance + seriesResistor;
        }

        /// <summary>
        /// Inverts the beta equation above: T = 1 / (ln(R/R0)/B + 1/298.15), converted back to
        /// Celsius after subtracting the series resistor.
        /// </summary>
        public static double ResistanceToTemperatureDouble(double r, int betaValue, int resistanceValue, int seriesResistor = 0)
        {
            var ntcResistance = r - seriesResistor;
            // If r is not above seriesResistor, the ratio is zero or negative, and Math.Log
            // returns -Infinity or NaN.
            var logTerm = Math.Log(ntcResistance / resistanceValue, Math.E);
            return 1.0 / ((logTerm / betaValue) + (1.0 / 298.15)) - 273.15;
        }

        /// <summary>
        /// Math.Ceiling rounds toward positive infinity before truncation, so 10000.2 becomes 10001
        /// and -5.3 becomes -5.
        /// </summary>
        public static int TemperatureToResistance(double temp, int betaValue, int resistanceValue, int seriesResistor = 0)
        {
            return (int)Math.Ceiling(TemperatureToResistanceDouble(temp, betaValue, resistanceValue, seriesResistor));
        }

        public static int ResistanceToTemperature(double r, int betaValue, int resistanceValue, int seriesResistor = 0)
        {
            return (int)Math.Ceiling(ResistanceToTemperatureDouble(r, betaValue, resistanceValue, seriesResistor));
        }

        /// <summary>
        /// Starts at zero and subtracts every byte of array and then extendedData with byte
        /// wraparound. All bytes plus the result therefore sum to 0 modulo 256; for example, {0x01,
        /// 0x02} gives 0xFD.
        /// </summary>
        public static byte CalculateCheckSum(byte[] array, params byte[] extendedData)
        {
            var checkSum = (byte)0;
            var data = new List<byte>();

            data.AddRange(array);
            data.AddRange(extendedData);

            data.ForEach((x) => checkSum -= x);

            return checkSum;
        }

        /// <summary>
        /// MSB-first 16-bit shift register using polynomial 0x1021 with a zero start. Each data bit
        /// enters at bit 0 while the bit shifted out of bit 15 decides the XOR. An empty array
        /// returns 0.
        /// </summary>
        public static ushort CalculateFluoCrc(byte[] data)
        {
            ushort result = 0;
            for (int i = 0; i < data.Length; i++)
            {
                var item = data[i];
                for (int j = 0; j < 8; j++)
                {
                    // The old value must be kept because the shift below discards bit 15, which
                    // decides the XOR.
                    ushort current = result;

                    result <<= 1;

                    var currentWithFirstByteHighBitSet = (item & 1 << 7) != 0;
                    if (currentWithFirstByteHighBitSet)
                    {
                        result |= 1 << 0;
                    }

                    var currentWithHighBitSet = (current & 1 << 15) != 0;
                    if (currentWithHighBitSet)
                    {
                        result ^= 0x1021;
                    }

                    // item is a byte, so the shift drops the tested bit and brings the next lower
                    // bit into bit 7.
                    item <<= 1;
                }
            }

            return result;
        }

        /// <summary>
        /// LSB-first (reflected) 8-bit CRC starting at 0: when the low bit of the register differs
        /// from the current data bit, the register is shifted and XORed with the constant;
        /// otherwise it is only shifted.
        /// </summary>
        public static byte Calculate8BitPolynomialCrc(byte[] data)
        {
            byte result = 0;
            for (int i = 0; i < data.Length; i++)
            {
                var item = data[i];
                for (int j = 0; j < 8; j++)
                {
                    var currentWithFirstBitSet = ((result ^ item) & 1 << 0) != 0;
                    if (currentWithFirstBitSet)
                    {
                        result >>= 1;
                        result ^= 0x00 ^ 0x97 ^ 0x37;
                    }
                    else
                    {
                        result >>= 1;
                    }
                    item >>= 1;
                }
            }

            return result;
        }

        public static byte Calculate8BitPolynomialCrcWithInversedOutput(byte[] data)
        {
            // ~ promotes to int, so the cast back to byte is needed; a CRC of 0x00 becomes 0xFF.
            return unchecked((byte)~Calculate8BitPolynomialCrc(data));
        }

        /// <summary>
        /// Plain sum of the bytes, wrapping modulo 65536; {0xFF, 0x01} gives 0x0100.
        /// </summary>
        public static ushort Calculate16BitAdditiveCrc(byte[] data)
        {
            ushort checkSum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                var item = data[i];
                checkSum += item;
            }

            return checkSum;
        }

        public static ushort Calculate16BitCrc(byte[] data)
        {
            // Nonzero start value; by C# precedence the shift binds first, then ^, then |. The
            // loop uses the same reflected scheme as the 8-bit CRC.
            ushort result = 0x00 ^ 0x4 << 13 | 0x5 ^ 0x7;
            for (int i = 0; i < data.Length; i++)
            {
                var item = data[i];
                for (int j = 0; j < 8; j++)
                {
                    var currentWithFirstBitSet = ((result ^ item) & 1 << 0) != 0;
                    if (currentWithFirstBitSet)
                    {
                        result >>= 1;
                        result ^= 0xB800 ^ 0x4000 ^ 0x2000;
                    }
                    else
                    {
                        result >>= 1;
                    }
                    item >>= 1;
                }
            }

            return result;
        }

        /// <summary>
        /// MSB-first CRC with polynomial 0x1021, start 0xFFFF and no final XOR. The 256-entry table
        /// is rebuilt on every call.
        /// </summary>
        public static ushort CalculateCrc16Ccitt(byte[] data)
        {
            ushort seed = 0xFFFF;
            var table = new ushort[256];

            for (var j = 0; j < table.Length; ++j)
            {
                ushort current = 0;
                var shiftedByte = (ushort)(j << 8);

                for (var k = 0; k < 8; ++k)
                {
                    var currentWithHighBitSet = ((current ^ shiftedByte) & 1 << 15) != 0;
                    if (currentWithHighBitSet)
                    {
                        current = (ushort)((current << 1) ^ 0x1021);
                    }
                    else
                    {
                        current <<= 1;
                    }
                    shiftedByte <<= 1;
                }

                table[j] = current;
            }

            for (var j = 0; j < data.Length; ++j)
            {
                // The index is the register's top byte XOR the data byte, always 0–255. The shift
                // promotes to int, so the cast truncates back to 16 bits. An empty array returns
                // 0xFFFF.
                seed = (ushort)((seed << 8) ^ table[(seed >> 8) ^ (0xFF & data[j])]);
            }

            return seed;
        }

        public static bool IsEven(int number)
        {
            // C# remainders keep the sign of the dividend, so -3 gives -1 (odd) and -4 gives 0
            // (even).
            return number % 2 == 0;
        }

        public static bool IsBitSet(int position, byte b)
        {
            // Position 0 is the least significant bit; positions 8 to 31 always give false for a
            // byte.
            return (b & (1 << position)) != 0;
        }

        /// <summary>
        /// The middle of the night at a location (degrees, east and north positive; time zone in
        /// hours), as local time on 2 January 1970: solar midnight, the same midpoint between sunset
        /// and sunrise on every day. False where on some day of the year the sun does not set or rise.
        /// </summary>
        public static bool CalculateMidpoint(decimal latitude, decimal longitude, decimal timeZone, out DateTime midpoint, bool daylightSaving)
        {
            midpoint = new DateTime(1970, 1, 2);
            double latitudeRadians = (double)latitude * Math.PI / 180;
            // Uses an approximate declination for each day. Where |tan φ · tan δ| exceeds 1, the
            // sunrise equation has no hour angle and the sun stays up or down all day. For
            // example, 70° latitude on day 355 gives about 2.75 × 0.43 ≈ 1.19, so the method
            // returns false; 60° stays below 1 on every day.
            for (int day = 1; day <= 365; day++)
            {
                double declination = -23.44 * Math.PI / 180 * Math.Cos(2 * Math.PI / 365 * (day + 10));
                if (Math.Abs(-Math.Tan(latitudeRadians) * Math.Tan(declination)) > 1)
                {
                    return false;
                }
            }

            // Offset of local clock time from solar time, at 4 minutes per degree of longitude and
            // plus one hour with daylight saving. For example, longitude -15 and time zone 0 give
            // +60 minutes, so the result is 01:00.
            double minutes = ((double)timeZone + (daylightSaving ? 1 : 0)) * 60 - (double)longitude * 4;
            midpoint = midpoint.AddMinutes(minutes);
            return true;
        }
    }
}
