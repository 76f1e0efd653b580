/*
 * Pairs feature settings with a script string, and treats two results as equal when both parts
 * match, with the script compared ordinally and ignoring case.
 */
using System;
using Utility;

namespace CommLayerInterface
{
    public class FeatureResult : IEquatable<FeatureResult>
    {
        public FeatureResult(IFeatureSettings featureSettings, string featureScript)
        {
            FeatureSettings = featureSettings;
            FeatureScript = featureScript;
        }

        public IFeatureSettings FeatureSettings { get; private set; }

        public string FeatureScript { get; private set; }

        public bool Equals(FeatureResult other)
        {
            // A null argument is never equal. Otherwise the settings must match by their own
            // Equals and the scripts must match, so "ABC" and "abc" count as the same script.
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            return FeatureSettings.Equals(other.FeatureSettings) && FeatureScript.Equals(other.FeatureScript, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return 1;
        }
    }
}
