using System.Collections.Generic;

namespace FeatureDriverAddressing
{
    /// <summary>
    /// Defaults used to initialize labels in the View.
    /// </summary>
    public static class DriverAddressingViewModelDefaults
    {
        /// <summary>
        /// Gets the values that can be selected for GroupSize.
        /// </summary>
        public static Dictionary<int, string> GroupSize => new Dictionary<int, string>
        {
            [2] = "Standard mode (individual, or presets)",
            [12] = "72 fixtures",
            [4] = "32 fixtures",
            [14] = "PL Gen 2x Spot Fixtures - 8 fixtures",
            [15] = "PL Gen 2x Spot Fixtures - 6 fixtures",
            [16] = "PL Gen 2x Spot Fixtures - 4 fixtures",
            [5] = "16 fixtures",
        };

        /// <summary>
        /// Gets the values that can be selected for DisabledDefaults.
        /// </summary>
        public static Dictionary<int, string> DisabledDefaults => new Dictionary<int, string>
        {
            [0] = "Disabled",
        };
    }
}
