/// <summary>
/// A mutable memory-bank record whose nullable Sequence and LinkedIndex keep a missing value
/// distinct from zero.
/// </summary>
internal class MemoryBank
{
    #region Properties
    internal int Offset { get; set; }
    internal byte Type { get; set; }
    internal byte Flags { get; set; }
    internal int Size { get; set; }
    internal byte? Sequence { get; set; }
    internal int? LinkedIndex { get; set; }
    #endregion
}
