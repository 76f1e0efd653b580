using System.Globalization;
using Utility;

namespace MultiOneWorkflowCore
{
    /// <summary>Helpers the workflow programs share.</summary>
    public static class WorkflowUtility
    {
        /// <summary>The running program's name and full version, for the log.</summary>
        public static string GetVersion()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", AssemblyInfo.GetProductName(), AssemblyInfo.GetApplicationVersionFull());
        }
    }
}
