namespace DatabaseHandler.EcoFactoryLink
{
    /// <summary>
    /// The program version carried in the name of the luminaire types table
    /// (luminaireTypes_dev_&lt;version&gt;). The table statements in Strings.resx
    /// (CreateLuminaireTableDev, Select_All_Dev_Luminaire, DeleteOlderThan*Dev) name the same table.
    /// </summary>
    internal static class VersionInfo
    {
        internal const string MajorMinorPatchVersion = "1_0_0";
    }
}
