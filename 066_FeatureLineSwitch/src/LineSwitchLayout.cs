/// <summary>
/// Feature versions of the line switch data, oldest first (the converter steps through them in
/// this order; version 0 has no fade values, version 1 adds them).
/// </summary>
internal enum LineSwitchVersions
{
    V1_0_0,
    V1_3_0,
    V1_8_0,
    V1_12_4
}

/// <summary>
/// Memory bank holding the line switch configuration (the bank LineSwitchScript reads and writes).
/// </summary>
internal enum DeviceMemoryBank : ushort
{
    Config = 25605
}

/// <summary>
/// Locations and lengths in the line switch configuration bank. The level-two locations follow
/// the polarity byte (8) of LineSwitchScript's layout.
/// </summary>
internal static class DeviceMemoryBankAddress
{
    internal const byte One = 1;
    internal const byte Three = 3;
    internal const byte LevelTwoEnabled = 9;
    internal const byte LineSwitchLevelTwoDelayTime = 10;
    internal const byte LineSwitchStatus = 13;
}
