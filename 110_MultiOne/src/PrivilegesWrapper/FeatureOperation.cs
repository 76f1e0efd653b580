using System;

namespace PrivilegesWrapper
{
    /// <summary>
    /// Sets out the specific access for a feature.
    /// </summary>
    [Flags]
    internal enum FeatureOperation
    {
        /// <summary>
        /// No Privileges of any kind.
        /// </summary>
        None,

        /// <summary>
        /// Which of the save operations can be performed.
        /// Sent to the device or save to the excel file.
        /// </summary>
        Save = 1,

        /// <summary>
        /// Is the feature read from device.
        /// </summary>
        EnabledWrite = 2,

        /// <summary>
        /// Is the feature written to the device.
        /// </summary>
        EnabledRead = 4,

        /// <summary>
        /// Is loading to device enabled.
        /// </summary>
        EnabledLoad = 8,

        /// <summary>
        /// Is modification of the loaded values enabled.
        /// </summary>
        EnabledModify = 16,

        /// <summary>
        /// Read allowed to the device in the configuration mode.
        /// </summary>
        ConfigurationWrite = 32,

        /// <summary>
        /// Write allowed to the device in the configuration mode.
        /// </summary>
        ConfigurationRead = 64,

        /// <summary>
        /// Load allowed to the device in the configuration mode.
        /// </summary>
        ConfigurationLoad = 128,

        /// <summary>
        /// Whether you can modify the values that are loaded from a device while doing OEM traceability in the OEM traceability mode.
        /// </summary>
        ConfigurationModify = 256,

        /// <summary>
        /// Includes all operations
        /// </summary>
        All = 511
    }
}
