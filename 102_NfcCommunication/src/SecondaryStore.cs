/// <summary>
/// A memory-bank store that also holds a separate SecondaryData byte array, which is null until
/// set.
/// </summary>
internal class SecondaryStore : MemoryBankStore
{
    #region Properties
    internal byte[] SecondaryData { get; set; }
    #endregion
}
