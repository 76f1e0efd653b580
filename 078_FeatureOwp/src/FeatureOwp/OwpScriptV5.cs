using System.Collections.Generic;
using CommLayer;
using Utility;

namespace FeatureOwp
{
    /// <summary>
    /// Feature object for building OWP script version 4.11.
    /// </summary>
    public class OwpScriptV5 : OwpScriptV4
    {
        /// <summary>
        /// The feature profile indexes for additional features (above and beyond V4).
        /// </summary>
        private readonly List<FeatureIndexGroup> _additionalFeatureIndexes;

        /// <summary>
        /// Initializes a new instance of the driver class.
        /// </summary>
        /// <param name="commManager">Communication manager.</param>
        public OwpScriptV5(ICommunicationManager commManager)
            : base(commManager)
        {
            // Index 40 follows V4's index 39 and maps only to driver temperature protection.
            _additionalFeatureIndexes = new List<FeatureIndexGroup>
            {
                new FeatureIndexGroup(new[] {40}, new[] {FeatureSet.DriverTemperatureProtection.FeatureId})
            };
        }

        /// <inheritdoc />
        internal override List<FeatureIndexGroup> EnabledFeatureGroups
        {
            get
            {
                // A fresh copy per read, so the inherited list is never changed by this getter.
                List<FeatureIndexGroup> concatList = new List<FeatureIndexGroup>(base.EnabledFeatureGroups);
                // Order stays earlier versions' groups first, then temperature protection.
                concatList.AddRange(_additionalFeatureIndexes);
                return concatList;
            }
        }

    }
}
