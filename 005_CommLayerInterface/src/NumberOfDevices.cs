namespace CommLayerInterface
{
    /// <summary>
    /// Devices answering on one address: none, one clean answer, or a garbled answer (several
    /// devices). Ordered so that "&gt;= Single" means at least one device.
    /// </summary>
    public enum NumberOfDevices
    {
        None = 0,
        ZERO = None,
        NoOrTooManyDevices = None,

        Single = 1,
        One = Single,
        OneOrMore = Single,

        Multiple = 2,
        Error = Multiple
    }
}
