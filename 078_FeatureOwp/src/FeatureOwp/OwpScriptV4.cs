using System.Collections.Generic;
using CommLayer;
using Utility;

namespace FeatureOwp
{
    /// <summary>
    /// Feature object for building OWP script version 4.11.
    /// </summary>
    public class OwpScriptV4 : OwpScriptV3
    {
        /// <summary>
        /// The feature profile indexes for additional features (above and beyond V3).
        /// </summary>
        private readonly List<FeatureIndexGroup> _additionalFeatureIndexes;

        /// <summary>
        /// Initializes a new instance of the driver class.
        /// </summary>
        /// <param name="commManager">Communication manager.</param>
        public OwpScriptV4(ICommunicationManager commManager)
            : base(commManager)
        {
            // Index 39 follows V3's index 38; reusing an earlier index would map two features to
            // the same slot.
            _additionalFeatureIndexes = new List<FeatureIndexGroup>
            {
                new FeatureIndexGroup(new[] {39}, new[] {FeatureSet.StepDimming.FeatureId})
            };
        }

        /// <inheritdoc />
        internal override List<FeatureIndexGroup> EnabledFeatureGroups
        {
            get
            {
                // A fresh copy per read, so calling this getter twice never appends the step
                // dimming group twice.
                List<FeatureIndexGroup> concatList = new List<FeatureIndexGroup>(base.EnabledFeatureGroups);
                // Order stays V3's groups first, then step dimming.
                concatList.AddRange(_additionalFeatureIndexes);
                return concatList;
            }
        }

    }
}
