/*
 * Launches an existing file through the system and builds the path of a log file under the shared
 * application data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Utility
{
    /// <summary>
    /// ProcessUtility class for common process functions
    /// </summary>
    public static class Process
    {
        public static void StartProcess(string path)
        {
            // An absent path raises FileNotFoundException carrying that path rather than letting
            // Start fail.
            if (File.Exists(path)) 
            { 
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                throw new FileNotFoundException("File does not exist to run.", path);
            }
        }

        public static string GetDebugLocation()
        {
            var file = "Log.txt";
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The entry assembly must carry an AssemblyTitle attribute, or indexing the empty
            // array below throws.
            var attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            var productName = ((AssemblyTitleAttribute)attributes[0]).Title;
            // For the title "Tool" the result is the common application data folder, then Tool,
            // then Log.txt.
            appData = Path.Combine(appData, productName);
            return Path.Combine(appData, file);
        }
    }
}
