using Utility;

namespace MultiOne.Forms.FeaturesForm
{
    /// <summary>
    /// A diagnostics feature the diagnostics panel shows as a main page, and how the page orders
    /// its values: sorted by name, and grouped by value type (time, single and bit values in a table).
    /// </summary>
    internal class MainDiagnosticsFeature
    {
        internal MainDiagnosticsFeature(IFeatures feature, bool displayOrderedByName, bool displayOrderedByType)
        {
            Feature = feature;
            DisplayOrderedByName = displayOrderedByName;
            DisplayOrderedByType = displayOrderedByType;
        }

        internal IFeatures Feature { get; }

        internal bool DisplayOrderedByName { get; }

        internal bool DisplayOrderedByType { get; }
    }
}
