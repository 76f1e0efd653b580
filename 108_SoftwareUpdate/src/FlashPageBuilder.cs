/*
 * Turns one flash region from the settings into fixed-size numbered pages. ConvertFlash parses
 * each record string of the region's hex file as Intel or Motorola. It then gathers the data bytes
 * of records at or above the start address until exactly the region size is reached, and cuts
 * those bytes into pages numbered from the region's page offset. A region of size zero gives an
 * empty list and true. A failure leaves the caller with an empty list and false, while an unknown
 * file type throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoftwareUpdate;
using SoftwareUpdateInterface;

internal static class FlashPageBuilder
{
    internal static bool ConvertFlash(Flash flash,
        out List<FlashPage> pageCollection)
    {
        pageCollection = new List<FlashPage>();

        if (flash.Size != 0)
        {
            var lines = GetFileLines(flash.HexFile);

            if (!TryToCreateByteArrayFromLines(lines, flash.Size,
                flash.StartAddress, out var currentFileBytes))
            {
                return false;
            }

            // On failure the out list is replaced by the empty list that TryToCreateFlashPages
            // made, so the caller never gets partial pages.
            if (!TryToCreateFlashPages(currentFileBytes, flash.PageSize,
                flash.PageNrOffset,
                out pageCollection))
            {
                return false;
            }
        }

        return true;
    }

    private static IEnumerable<HexRecordBase> GetFileLines(
        HexFile hexFile)
    {
        var returnValue = new List<HexRecordBase>();

        switch (hexFile.FileType)
        {
            case HexFileFileType.Intel:
                returnValue.AddRange(hexFile.Data.Select(
                    data => new IntelHexRecord(data)));
                break;

            case HexFileFileType.Motorola:
                returnValue.AddRange(hexFile.Data.Select(
                    data => new HexRecord(data)));
                break;

            default:
                throw new ArgumentOutOfRangeException(
                    SoftwareUpdateStrings.HexTypeNotSupported);
        }

        // The whole list is parsed here before any record is checked, so each record's HasError,
        // address and data are set by the time the conversion reads them.
        foreach (var lineInformation in returnValue)
        {
            lineInformation.ParseLine();
        }

        return returnValue;
    }

    private static bool TryToCreateByteArrayFromLines(
        IEnumerable<HexRecordBase> lines, int flashSize,
        int flashStartAddress, out byte[] data)
    {
        var currentBytesFromFile = new List<byte>();

        var totalAmount = 0;

        data = new byte[0];

        foreach (var line in lines)
        {
            // A bad record anywhere ends the conversion with false. Valid non-data records, such as
            // header or end-of-file records, are skipped. ParseLine leaves HasError true only for a
            // record that parsed and whose checksum is right.
            if (line.HasError && !line.IsDataRecord())
            {
                continue;
            }

            if (line.HasError && line.IsDataRecord())
            {
                // Records below the start address are dropped. Later ones are appended in file
                // order, and their addresses are not checked otherwise.
                if (line.Address < flashStartAddress)
                {
                    continue;
                }

                currentBytesFromFile.AddRange(line.Data);

                totalAmount += line.DataLength;
                // This stops only on an exact match. A 256-byte region with 16-byte records stops
                // after 16 records. With 24-byte records the sum goes from 240 to 264 and never
                // equals 256, so the count check below fails.
                if (totalAmount == flashSize)
                {
                    break;
                }
            }
            else
            {
                return false;
            }
        }

        if (currentBytesFromFile.Count != flashSize)
        {
            return false;
        }

        data = currentBytesFromFile.ToArray();
        return true;
    }

    private static bool TryToCreateFlashPages(byte[] hexData,
        int pageSize, ushort pageNumberOffSet,
        out List<FlashPage> pages)
    {
        FlashPage flashPage = default;
        int index;
        pages = new List<FlashPage>();
        if (hexData.Length % pageSize != 0)
        {
            return false;
        }

        // Pages are numbered one after another from the offset: 512 bytes with page size 128 and
        // offset 4 give pages 4, 5, 6 and 7.
        var pageNumber = pageNumberOffSet;

        for (index = 0; index < hexData.Length; index += pageSize)
        {
            var pageData = new byte[pageSize];
            Array.Copy(hexData, index, pageData, 0, pageSize);
            flashPage =
                new FlashPage(pageData, pageNumber);
            pages.Add(flashPage);
            pageNumber++;
        }

        return true;
    }
}
