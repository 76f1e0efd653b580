namespace FeatureAocDualChannel
{
    /// <summary>
    /// Aoc Dual Channel Parameters
    /// </summary>
    public static class AocDualChannelParameters
    {
        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        public static string AocChannels
        {
            get
            {
                // Parameter names come from the shared string table, so renaming means changing
                // the table entry, not this code.
                return StringTable.GetString(6606);
            }
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        public static string AocChannel
        {
            get
            {
                return StringTable.GetString(6594);
            }
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        public static string NumberOfActiveChannels
        {
            get
            {
                return StringTable.GetString(6617);
            }
        }
    }
}
