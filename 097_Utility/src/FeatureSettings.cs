/*
 * Holds a string id, an int version and an optional int extension, which can be set directly,
 * filled by the value constructor or copied from any IFeatureSettings. Equality compares those
 * three values and nothing else, so two separate instances with the same values count as equal.
 */
using System;

namespace Utility
{
    public class FeatureSettings : IFeatureSettings, IEquatable<IFeatureSettings>
    {
        #region Constructors
        public FeatureSettings()
        {
        }

        public FeatureSettings(string featureId, int featureVersion, int? featureIdExtension = null)
        {
            FeatureId = featureId;
            FeatureVersion = featureVersion;
            FeatureIdExtension = featureIdExtension;
        }

        /// <summary>
        /// Copies all three values from the source. A null source throws as soon as its first
        /// property is read.
        /// </summary>
        public FeatureSettings(IFeatureSettings featureSettings)
        {
            FeatureId = featureSettings.FeatureId;
            FeatureVersion = featureSettings.FeatureVersion;
            FeatureIdExtension = featureSettings.FeatureIdExtension;
        }
        #endregion

        #region Implementation of IFeatureSettings

        public string FeatureId { get; set; }
        public int FeatureVersion { get; set; }
        public int? FeatureIdExtension { get; set; }

        #endregion

        #region Implementation of IEquatable<IFeatureSettings>
        /// <summary>
        /// The string comparison is ordinal and case-sensitive. A null argument always gives false,
        /// because comparing the int FeatureVersion with a null int? is false. Two null extensions
        /// compare as equal.
        /// </summary>
        public bool Equals(IFeatureSettings other)
        {
            return (FeatureId == other?.FeatureId) && (FeatureVersion == other?.FeatureVersion) && (FeatureIdExtension == other?.FeatureIdExtension);
        }
        #endregion
    }
}
