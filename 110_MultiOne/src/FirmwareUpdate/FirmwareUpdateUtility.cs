/*
 * Finds firmware files in a Resources folder beside the executing assembly. Both lookups first
 * build that folder path. They return null when the path cannot be formed, when no file matches,
 * or, for the extension search, when more than one file matches. A non-null result is a full path
 * to an existing file.
 */
using System.IO;
using System.Reflection;

namespace MultiOne.FirmwareUpdate
{
    static class FirmwareUpdateUtility
    {
        private const string RESOURCES_PATH = "Resources";

        internal static string GetSpecificFile(string file)
        {
            var resourcePath = GetAbsoluteResourcesPath();
            if (resourcePath == null)
            {
                return null;
            }
            string fileLocation = Path.Combine(resourcePath, file);
            // Existence is checked here, so a non-null result names a file that was present at the
            // time of the call.
            return !File.Exists(fileLocation) ? null : fileLocation;
        }

        internal static string GetSingleFileFromLocation(string location, string fileExtension)
        {
            var resourcePath = GetAbsoluteResourcesPath();
            if (resourcePath == null)
            {
                return null;
            }
            resourcePath = Path.Combine(resourcePath, location);
            string[] files;
            // fileExtension is given without the dot: for example, "bin" becomes the pattern
            // *.bin.
            var searchPattern = string.Format("*.{0}", fileExtension);
            try
            {
                files = Directory.GetFiles(resourcePath, searchPattern, SearchOption.TopDirectoryOnly);
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
            // Only a single match counts; zero files or two or more both give null.
            return files.Length != 1 ? null : files[0];
        }

        private static string GetAbsoluteResourcesPath()
        {
            // GetDirectoryName can return null, for example for a root path, so Combine is only
            // called on a non-null location.
            var location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string resourcePath = null;
            if (location != null)
            {
                resourcePath = Path.Combine(location, RESOURCES_PATH);
            }
            return resourcePath;
        }
    }
}
