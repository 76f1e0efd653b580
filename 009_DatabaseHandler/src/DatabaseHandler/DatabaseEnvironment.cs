using DatabaseHandler;
using Utility;
using Utility.XPathUtility;

namespace DatabaseHandler
{
    /// <summary>
    /// Identifies which build environment the database content belongs to.
    /// </summary>
    public enum DatabaseEnvironment
    {
        CppDebug,

        CppRelease,

        ComponentCloud
    }
}
