using System;
using System.Globalization;
using System.Linq;

/// <summary>
/// Packs an order string into the one long user id a traceability record holds, and unpacks it.
/// An alphabetic order ("e1234567": letters, then digits) keeps its prefix letter: the id then has
/// the AlphabeticFlag bit set, the letter in the byte above the order id's 48 bits. A regular order
/// ("1234567" or "1234567/12", order then package) becomes order * 1000 + package * 10 + check
/// digit, the check digit being (order + package) mod 10.
/// </summary>
internal static class Converter
{
    private const long AlphabeticFlag = 1L << 62;
    private const int PrefixShift = 48;
    private const long OrderMask = (1L << PrefixShift) - 1;
    private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    internal static double ConvertToUnixTimestamp(DateTime date)
    {
        return (date.ToUniversalTime() - UnixEpoch).TotalSeconds;
    }

    internal static DateTime GetSessionDateTime(int timeStamp)
    {
        return UnixEpoch.AddSeconds(timeStamp).ToLocalTime();
    }

    internal static bool IsValidDigitsOrderNumber(string orderString, out string alphabeticPrefix)
    {
        alphabeticPrefix = null;
        if (string.IsNullOrEmpty(orderString) || !char.IsLetter(orderString[0]))
        {
            return false;
        }

        string digits = orderString.Substring(1);
        if (digits.Length == 0 || !digits.All(char.IsDigit) || orderString[0] > 0x7F)
        {
            return false;
        }

        alphabeticPrefix = orderString.Substring(0, 1).ToLowerInvariant();
        return true;
    }

    internal static long GetOrderId(string orderString)
    {
        return long.Parse(orderString.Substring(1), CultureInfo.InvariantCulture) & OrderMask;
    }

    internal static long GetTraceabilityOrderNumber(long orderId, string alphabeticPrefix)
    {
        return AlphabeticFlag | ((long)alphabeticPrefix[0] << PrefixShift) | (orderId & OrderMask);
    }

    internal static void GetOrderAndPackageInformation(string orderString, out long orderId, out int packageNumber)
    {
        orderId = 0;
        packageNumber = 0;
        string[] parts = (orderString ?? string.Empty).Split('/');
        if (parts.Length > 2 || !long.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out orderId))
        {
            orderId = 0;
            return;
        }

        if (parts.Length == 2 && (!int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out packageNumber) || packageNumber > 99))
        {
            packageNumber = 0;
        }
    }

    internal static long GetTraceabilityOrderNumber(long orderId, int packageNumber)
    {
        return orderId * 1000 + packageNumber * 10 + CheckDigit(orderId, packageNumber);
    }

    internal static bool IsAlphabeticOrderNumber(long userId)
    {
        return (userId & AlphabeticFlag) != 0;
    }

    internal static long GetOrderId(long userId, out string alphabeticPrefix)
    {
        alphabeticPrefix = ((char)((userId >> PrefixShift) & 0xFF)).ToString();
        return userId & OrderMask;
    }

    internal static void GetOrderAndPackageInformation(long userId, out long orderId, out int packageNumber, out bool validDigit)
    {
        orderId = userId / 1000;
        packageNumber = (int)(userId / 10 % 100);
        validDigit = userId % 10 == CheckDigit(orderId, packageNumber);
    }

    private static long CheckDigit(long orderId, int packageNumber)
    {
        return (orderId + packageNumber) % 10;
    }
}
