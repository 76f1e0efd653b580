using FeatureGenerics.ViewModel;
using FeatureGenerics;

namespace FeatureMtpIndoor.Outdoor
{
    #region MTP Schedule

    /// <summary>
    /// Contains all of the mtp schedule parameters
    /// </summary>
    public static class MTPOutdoorParameters
    {
        /// <summary>
        /// Base name for the mtp resistance parameter
        /// </summary>
        public static string SelectedResistance
        {
            // These names are re-read from resources on every access; the schedule uses them both
            // as display names and as dictionary keys.
            get
            {
                return ResourceLookup.sy(29579);
            }
        }

        /// <summary>
        /// Base name for the temp start dim threshold
        /// </summary>
        public static string TempStartDim
        {
            get
            {
                // Used as both name and key for the start-dim child, so a changed resource value
                // changes the dictionary key as well.
                return ResourceLookup.sy(29591);
            }
        }

        /// <summary>
        /// Base name for the temp stop dim threshold
        /// </summary>
        public static string TempStopDim
        {
            get
            {
                return ResourceLookup.sy(29601);
            }
        }

        /// <summary>
        /// Base name for the schedule parameter
        /// </summary>
        public static string Schedule
        {
            get
            {
                return ResourceLookup.sy(29516);
            }
        }

        /// <summary>
        /// Base name for the dim level parameter
        /// </summary>
        public static string DimLevel
        {
            get
            {
                return ResourceLookup.sy(29507);
            }
        }
    }

    #endregion // MTP Schedule
}
