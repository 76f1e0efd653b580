/// <summary>
/// An identified store that also holds a TagData byte array next to the inherited payload.
/// </summary>
internal class TagDataStore : IdentifiedStore
{
    #region Properties
    internal byte[] TagData { get; set; }
    #endregion
}
