using System.Collections.Generic;
using CommLayer;
using Utility;

namespace FeatureOwp
{
    /// <summary>
    /// Feature object for building OWP script version 4.11.
    /// </summary>
    public class OwpScriptV6 : OwpScriptV5
    {
        /// <summary>
        /// The feature profile indexes for additional features (above and beyond V5).
        /// </summary>
        private readonly List<FeatureIndexGroup> _additionalFeatureIndexes;

        /// <summary>
        /// Initializes a new instance of the driver class.
        /// </summary>
        /// <param name="commManager">Communication manager.</param>
        public OwpScriptV6(ICommunicationManager commManager)
            : base(commManager)
        {
            // Index 41 follows V5's index 40 and maps only to the auxiliary power supply feature.
            _additionalFeatureIndexes = new List<FeatureIndexGroup>
            {
                new FeatureIndexGroup(new[] {41}, new[] {FeatureSet.AuxPowerSupply.FeatureId})
            };
        }

        /// <inheritdoc />
        internal override List<FeatureIndexGroup> EnabledFeatureGroups
        {
            get
            {
                // A fresh copy per read, so repeated reads never add the auxiliary power group
                // twice.
                List<FeatureIndexGroup> concatList = new List<FeatureIndexGroup>(base.EnabledFeatureGroups);
                // Order stays earlier versions' groups first, then auxiliary power.
                concatList.AddRange(_additionalFeatureIndexes);
                return concatList;
            }
        }
    }
}
