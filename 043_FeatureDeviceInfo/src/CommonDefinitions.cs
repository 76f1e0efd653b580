// Definitions DeviceMemoryConfigurator and FeatureDeviceInfo use.

/// <summary>
/// Layout of the device info strings in memory bank 2: ASCII, padded to their length, one after the
/// other from the first address after the bank header.
/// </summary>
internal static class CommonDefinitions
{
    // Bank 2 (the bank number in the high byte, as the other feature banks).
    internal const ushort MEMORY_BANK2 = 0x0200;

    internal const byte ADDRESS_DEVICE_MODEL = 3;
    internal const byte WORD_COUNT_DEVICE_MODEL = 16;
    internal const byte ADDRESS_DEVICE_LABEL = ADDRESS_DEVICE_MODEL + WORD_COUNT_DEVICE_MODEL;
    internal const byte WORD_COUNT_DEVICE_LABEL = 16;
    internal const byte ADDRESS_ORDER_CODE = ADDRESS_DEVICE_LABEL + WORD_COUNT_DEVICE_LABEL;
    internal const byte WORD_COUNT_ORDER_CODE = 8;
    internal const byte ADDRESS_LED_REFERENCE_BIN_CODE = ADDRESS_ORDER_CODE + WORD_COUNT_ORDER_CODE;
    internal const byte WORD_COUNT_LED_REFERENCE_BIN_CODE = 8;
    internal const byte ADDRESS_LED_COLOR_CODE = ADDRESS_LED_REFERENCE_BIN_CODE + WORD_COUNT_LED_REFERENCE_BIN_CODE;
    internal const byte WORD_COUNT_LED_COLOR_CODE = 8;
    internal const byte ADDRESS_LED_BIN_CODE = ADDRESS_LED_COLOR_CODE + WORD_COUNT_LED_COLOR_CODE;
    internal const byte WORD_COUNT_LED_BIN_CODE = 8;

    internal const char CHARACTER_TO_ADD_TO_FILL_INPUT = ' ';
    internal const char CHARACTER_TO_ADD_TO_FILL_ORDER_CODE = ' ';
}

namespace FeatureDeviceInfo
{
    /// <summary>Script ids of the device info feature (opaque token: its own member name).</summary>
    internal static class DeviceInfoScripts
    {
        internal const string DeviceData = "DeviceData";
    }
}
