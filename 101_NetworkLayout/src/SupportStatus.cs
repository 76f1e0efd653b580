namespace NetworkLayout
{
    /// <summary>
    /// Whether the program supports a device in the network. Zero is the default: not known yet.
    /// </summary>
    public enum SupportStatus
    {
        Unknown = 0,
        Supported = 1,
        DeviceSupported = Supported,
        NotSupported = 2,
        DeviceBlocked = 3,
        Insecure = 4,
        Failed = 5
    }
}
