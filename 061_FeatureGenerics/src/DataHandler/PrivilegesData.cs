using System;

namespace FeatureGenerics.DataHandler
{
    /// Legacy for handling Feature privileges (no longer in use)
    [Obsolete("We should handle the privileges different for the classes that now use this container")]
    public class PrivilegesData
    {
        /// Are enabled state reads allowed
        public bool AllowEnabledRead { get; set; }

        /// Are enabled state writes allowed
        public bool AllowEnabledWrite { get; set; }

        /// Are configuration reads allowed
        public bool AllowConfigurationRead { get; set; }

        /// Are configuration writes allowed
        public bool AllowConfigurationWrite { get; set; }
    }
}
