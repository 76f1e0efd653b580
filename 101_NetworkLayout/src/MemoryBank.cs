namespace NetworkLayout
{
    /// <summary>
    /// Memory bank layout of a device, compared by number with <see cref="MemorybankType"/>: the two
    /// numberings stay aligned. A device with plain (not sub) memory banks is instance specific.
    /// </summary>
    public enum MemoryBank
    {
        InstanceSpecific = MemorybankType.Memorybank,
        BANK12 = 0x0C00,
        Quotations = 0x0D00
    }
}
