/// <summary>
/// A memory-bank store that also carries an integer Identifier, which any internal code can set.
/// </summary>
internal class IdentifiedStore : MemoryBankStore
{
    #region Properties
    internal int Identifier { get; set; }
    #endregion
}
