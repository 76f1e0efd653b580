/*
 * Contract shared by every codec CodecFactory returns: each one reads text or bytes into a view
 * model and writes a model back out as text or bytes.
 */
using System;
using FeatureOemTraceability;

internal abstract class OemTraceabilityCodec
{
    #region Constants

    /// <summary>
    /// Null character shared with subclasses as the fill value for padding.
    /// </summary>
    protected const char PADDING_CHARACTER = '\0';

    #endregion

    #region Methods

    public abstract void ReadText(String input, OemTraceabilityViewModelData model);
    public abstract String WriteText(OemTraceabilityViewModelData model);

    public abstract void ReadBinary(Byte[] input, OemTraceabilityViewModelData model);
    public abstract Byte[] WriteBinary(OemTraceabilityViewModelData model);

    #endregion
}
