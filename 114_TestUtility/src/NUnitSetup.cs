using System;
using System.IO;
using NUnit.Framework;

namespace TestUtility
{
    /// <summary>
    /// Sets the working directory to the test output folder once, so relative paths resolve the
    /// same whatever runner launches the tests.
    /// </summary>
    public class NUnitSetup
    {
        /// <summary>
        /// This causes failures in !NUNIT_UI test cases:
        ///   "System.IO.DirectoryNotFoundException : Could not find a part of the path"
        /// </summary>
        [OneTimeSetUp]
        public void SetupBeforeAllTests()
        {
            var path = TestContext.CurrentContext.TestDirectory;
            if (path != null)
            {
                // Both calls set the same process-wide value.
                Environment.CurrentDirectory = path;
                Directory.SetCurrentDirectory(path);
            }
        }
    }
}
