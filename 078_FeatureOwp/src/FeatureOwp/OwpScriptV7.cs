using System.Collections.Generic;
using CommLayer;
using Utility;

namespace FeatureOwp
{
    /// <summary>
    /// Feature object for building OWP script version 4.11.
    /// </summary>
    public class OwpScriptV7 : OwpScriptV6
    {
        /// <summary>
        /// Constant defining the length of the enabled data
        /// structure of the script (without the status byte).
        /// </summary>
        private const byte ENABLED_DATA_LENGTH = 9;

        /// <summary>
        /// The feature profile indexes for additional features (above and beyond V6).
        /// </summary>
        private readonly List<FeatureIndexGroup> _additionalFeatureIndexes;

        /// <summary>
        /// Initializes a new instance of the driver class.
        /// </summary>
        /// <param name="commManager">Communication manager.</param>
        public OwpScriptV7(ICommunicationManager commManager)
            : base(commManager)
        {
            // Two groups are added here, indexes 42 and 43, one feature each; this version also
            // needs the nine byte enable block.
            _additionalFeatureIndexes = new List<FeatureIndexGroup>
            {
                new FeatureIndexGroup(new[] {42}, new[] {FeatureSet.TunableWhite.FeatureId}),
                new FeatureIndexGroup(new[] {43}, new[] {FeatureSet.Dipswitch.FeatureId})
            };
        }

        /// <inheritdoc />
        internal override byte EnabledDataLength
        {
            // Nine bytes, status byte excluded, one more than the eight set for V3 to V6.
            get { return ENABLED_DATA_LENGTH; }
        }

        /// <inheritdoc />
        internal override List<FeatureIndexGroup> EnabledFeatureGroups
        {
            get
            {
                // A fresh copy per read, so the inherited list is never changed by this getter.
                List<FeatureIndexGroup> concatList = new List<FeatureIndexGroup>(base.EnabledFeatureGroups);
                // Both added groups go last, tunable white before switch settings, following the
                // index order.
                concatList.AddRange(_additionalFeatureIndexes);
                return concatList;
            }
        }
    }
}
