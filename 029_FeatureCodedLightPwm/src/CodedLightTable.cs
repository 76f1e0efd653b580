/// <summary>
/// Holds a byte percent that is set only by the constructor, alongside five arrays of shorts. All
/// five arrays are allocated at construction with the same length, taken from
/// ConfigConstants.sb(13). They stay publicly settable, so callers can swap them out later.
/// </summary>
internal class CodedLightTable
{
    #region Methods
    internal CodedLightTable(byte percent)
    {
        Percent = percent;
        Channel0 = new short[ConfigConstants.sb(13)];
        Channel1 = new short[ConfigConstants.sb(13)];
        Channel2 = new short[ConfigConstants.sb(13)];
        Channel3 = new short[ConfigConstants.sb(13)];
        Channel4 = new short[ConfigConstants.sb(13)];
    }
    #endregion

    #region Properties
    internal byte Percent { get; private set; }

    internal short[] Channel0 { get; set; }

    internal short[] Channel1 { get; set; }

    internal short[] Channel2 { get; set; }

    internal short[] Channel3 { get; set; }

    internal short[] Channel4 { get; set; }
    #endregion
}
