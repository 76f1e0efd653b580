namespace Utility
{
    /// <summary>
    /// The build's version in the forms callers need.
    /// </summary>
    public static class VersionInfo
    {
        /// <summary>
        /// Major, minor and patch number joined by underscores, so it can be part of a table name.
        /// </summary>
        public static string MajorMinorPatchVersion
        {
            get
            {
                System.Version version = typeof(VersionInfo).Assembly.GetName().Version;
                return version.Major + "_" + version.Minor + "_" + version.Build;
            }
        }
    }
}
