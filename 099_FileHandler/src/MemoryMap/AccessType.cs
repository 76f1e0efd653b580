namespace FileHandler.MemoryMap
{
    /// <summary>
    /// How a memory bank item may be accessed. An entry that names none can be read and written.
    /// </summary>
    public enum AccessType
    {
        ReadWrite,
        Read,
        Write
    }
}
