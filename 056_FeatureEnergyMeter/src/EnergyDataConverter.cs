/*
 * Turns raw bytes from an energy meter memory bank into numbers and display data. ExtractRange
 * cuts one field out of a reply by its bank address. ToUnsignedLong reads those bytes as an
 * unsigned big-endian integer. ToFactor and GetUnitText map a signed unit code to a scale factor
 * and a unit string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class EnergyDataConverter
{
  /// <summary>
  /// Size of a ulong in bytes; shorter inputs are padded up to it.
  /// </summary>
  private const int BYTE_LENGTH = 0x08;

  public static float ToFactor(sbyte factor)
  {
    {
      // Only shifted codes 0 through 12 are accepted. The factor repeats every three steps (0, 3,
      // 6, 9 and 12 share one), while GetUnitText changes every three.
      switch (factor - ValueHelper.pp(28))
      {
        case 1:
        case 4:
        case 7:
        case 10:
          {
            return ValueHelper.wn(0);
          }
        case 2:
        case 5:
        case 8:
        case 11:
          {
            return ValueHelper.wn(1);
          }
        case 0:
        case 3:
        case 6:
        case 9:
        case 12:
          {
            return ValueHelper.wn(2);
          }
        default:
          {
            throw (new NotSupportedException(string.Format(StringTable.pm(14429), factor)));
          }
      }
    }
  }

  public static string GetUnitText(sbyte factor)
  {
    {
      switch (factor - ValueHelper.pp(28))
      {
        case 0:
          {
            return StringTable.pm(15275);
          }
        case 1:
        case 2:
        case 3:
          {
            return StringTable.pm(15253);
          }
        case 4:
        case 5:
        case 6:
          {
            return string.Empty;
          }
        case 7:
        case 8:
        case 9:
          {
            return StringTable.pm(15255);
          }
        case 10:
        case 11:
        case 12:
          {
            return StringTable.pm(15249);
          }
        default:
          {
            throw (new NotSupportedException(string.Format(StringTable.pm(15251), factor)));
          }
      }
    }
  }

  public static byte[] ExtractRange(byte[] message, int address, int length, byte startAddress)
  {
    {
      // The address is absolute, so subtracting startAddress gives the array index: address 0x04
      // with start 0x04 reads from index 0. A range past the end of the array makes GetRange
      // throw.
      return message.ToList().GetRange(address - startAddress, length).ToArray();
    }
  }

  public static ulong ToUnsignedLong(byte[] energyCounters)
  {
    {
      List<byte> energyCountersList;
      // Zero bytes inserted in front keep the value unchanged: {0x01, 0x02} becomes 00 00 00 00 00
      // 00 01 02, which is 258. More than eight input bytes give a negative size, and the array
      // creation throws.
      var missingAdditionalStartValues = new byte[BYTE_LENGTH - energyCounters.Length];
      energyCountersList = energyCounters.ToList();
      energyCountersList.InsertRange(0, missingAdditionalStartValues);
      // The bytes are now most-significant first, so they are reversed for BitConverter on
      // little-endian machines.
      if (BitConverter.IsLittleEndian)
      {
        energyCountersList.Reverse();
      }
      energyCounters = energyCountersList.ToArray();
      return BitConverter.ToUInt64(energyCounters, 0);
    }
  }
}
