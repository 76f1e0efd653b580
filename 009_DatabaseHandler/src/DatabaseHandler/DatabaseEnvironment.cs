using DatabaseHandler;
using Utility;

namespace DatabaseHandler
{
    /// <summary>
    /// Identifies which build environment the database content belongs to.
    /// </summary>
    public enum DatabaseEnvironment
    {
        CppDebug,

        CppRelease,

        ComponentCloud,

        // Names other parts use for the same environments.
        Development = CppDebug,
        Test = CppDebug,
        TrialLive = CppDebug,
        Release = CppRelease,
        Real = CppRelease,
        Live = CppRelease
    }
}
