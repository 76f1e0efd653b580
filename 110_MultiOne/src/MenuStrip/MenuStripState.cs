namespace MultiOne.MenuStrip
{
    /// <summary>
    /// state of a sub-menu item
    /// </summary>
    public enum MenuStripState
    {
        /// <summary>
        /// unknown state of the menu item
        /// </summary>
        Unknown,

        /// <summary>
        /// the menu is in building state
        /// </summary>
        IsBuilding,

        /// <summary>
        /// the menu is in normal state
        /// </summary>
        Normal
    }
}
