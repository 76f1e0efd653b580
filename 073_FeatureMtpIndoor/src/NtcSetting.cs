/// <summary>
/// NTC setting held by the device. None cannot be written; Unknown (Default) stands for a read
/// with no or several settings flagged.
/// </summary>
internal enum NtcSetting
{
    None,
    Unknown,
    Default = Unknown,
    Custom,
    Ntc1,
    Ntc2,
    Ntc3,
    Ntc4,
    LedLightEnignes
}
