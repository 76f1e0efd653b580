namespace FeatureAPL
{
    /// <summary>
    /// Bounds of the APL value: the device holds it in two bytes (ConfigDevice writes a UInt16) and
    /// the script accepts zero.
    /// </summary>
    internal static class WaveShapeConstant
    {
        internal const int MinimumAplValue = 0;
        internal const int MaximumAplValue = ushort.MaxValue;
    }
}
