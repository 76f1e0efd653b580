using System;
using System.Globalization;
using System.Security.Principal;

namespace Utility
{
    /// <summary>
    /// Facts about the machine and user the program runs on, for logs and the About text.
    /// </summary>
    public static class SystemInfo
    {
        public static string OperatingSystemName => Environment.OSVersion.VersionString;

        public static string ComputerName => Environment.MachineName;

        public static bool RunningAsAdministrator
        {
            get
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        public static string CultureInfoSummary =>
            string.Format(CultureInfo.InvariantCulture, "Culture: {0}, UI culture: {1}", CultureInfo.CurrentCulture.Name, CultureInfo.CurrentUICulture.Name);

        public static string FullSystemInfo =>
            string.Format(CultureInfo.InvariantCulture, "OS: {0} ({1}-bit process), computer: {2}, .NET runtime: {3}, administrator: {4}, {5}",
                OperatingSystemName, Environment.Is64BitProcess ? 64 : 32, ComputerName, Environment.Version, RunningAsAdministrator, CultureInfoSummary);
    }
}
