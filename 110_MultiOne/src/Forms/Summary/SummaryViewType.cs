namespace MultiOne.Forms.Summary
{
    /// <summary>
    /// Type of view to be used in the Summary Panel
    /// </summary>
    public enum SummaryViewType
    {
        /// <summary>
        /// Row Layout type view
        /// </summary>
        RowLayout,

        /// <summary>
        /// Graph type layout view
        /// </summary>
        GraphLayout,

        /// <summary>
        /// Flow type layout view
        /// </summary>
        FlowLayout,

        /// <summary>
        /// Disabled layout view
        /// </summary>
        DisabledLayout
    }
}
