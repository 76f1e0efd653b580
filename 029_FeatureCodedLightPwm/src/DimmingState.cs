/// <summary>
/// Pairs a percent that is fixed at construction with a ushort level that callers can change
/// freely.
/// </summary>
internal class DimmingState
{
    #region Methods
    internal DimmingState(byte percent)
    {
        Percent = percent;
    }
    #endregion

    #region Properties
    internal byte Percent { get; private set; }

    internal ushort Level { get; set; }
    #endregion
}
