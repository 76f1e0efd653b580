using System;

namespace PrivilegesWrapper
{
    /// <summary>
    /// Sets out the specific access for a plugin.
    /// </summary>
    [Flags]
    internal enum PluginOperation
    {
        /// <summary>
        /// Plugin is disabled.
        /// </summary>
        PluginDisabled = 0,

        None = PluginDisabled,

        /// <summary>
        /// Plugin is enabled.
        /// </summary>
        PluginEnabled = 1
    }
}
