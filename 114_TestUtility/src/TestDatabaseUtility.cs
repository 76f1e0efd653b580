using System.IO;
using System.Reflection;

namespace TestUtility
{
    /// <summary>
    /// This Class has helper methods to use the old database.db3 in the project files.
    /// It has methods for copying a testfile to a testfolder under the release folder
    /// and for removing the folder afterwards.
    /// </summary>
    public static class TestDatabaseUtility
    {
        /// <summary>
        /// Paths are built by string concatenation with backslashes, so these constants keep their
        /// leading separators.
        /// </summary>
        private const string TEST_PATH = @"\Resources";
        private const string TEST_FILE = @"\database.db3";
        private const string ORIGIN_PATH = @"\..\..\..\TestDB\";
        private const string ORIGIN_FILE = "TestDatabase.db3";

        /// <summary>
        /// When this method is executed, a fresh database.db3 is added to testfolder ex (releases/x64/Resources/database.db3)
        /// This method will find out location of releases folder over where the testfile lies.
        /// </summary>
        public static void CopyTestDatabase()
        {
            // The old copy is deleted first because File.Copy without overwrite throws if the
            // target exists.
            RemoveDirectoryFiles();

            var startingPoint = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Source is three levels above the assembly folder, e.g.
            // bin\x64\Release\..\..\..\TestDB\TestDatabase.db3.
            var originFolder = startingPoint + ORIGIN_PATH;
            var path = startingPoint + TEST_PATH;

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            File.Copy(originFolder + ORIGIN_FILE, path + TEST_FILE);
        }

        /// <summary>
        /// This method will remove the Resources folder along with the database file
        /// between entities of tests.
        /// </summary>
        public static void RemoveDirectoryFiles()
        {
            // Only the database file is deleted; the Resources folder stays.
            var startingPoint = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (Directory.Exists(startingPoint + TEST_PATH))
            {
                var path = startingPoint + @"\Resources\database.db3";
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }
    }
}
