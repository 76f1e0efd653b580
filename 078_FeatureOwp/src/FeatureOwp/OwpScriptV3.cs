using System.Collections.Generic;
using CommLayer;
using Utility;

namespace FeatureOwp
{
    /// <summary>
    /// Feature object for building OWP script version 4.11.
    /// </summary>
    public class OwpScriptV3 : OwpScriptV2
    {
        /// <summary>
        /// Constant defining the length of the enabled data
        /// structure of the script (without the status byte).
        /// </summary>
        private const byte ENABLED_DATA_LENGTH = 8;

        /// <summary>
        /// The feature profile indexes for additional features (above and beyond V2).
        /// </summary>
        private readonly List<FeatureIndexGroup> _additionalFeatureIndexes;

        /// <summary>
        /// Initializes a new instance of the driver class.
        /// </summary>
        /// <param name="commManager">Communication manager.</param>
        public OwpScriptV3(ICommunicationManager commManager)
            : base(commManager)
        {
            // Index 38 maps only to coded mains; each later version appends one more index after
            // the last, so indexes stay unique and ascending along the chain.
            _additionalFeatureIndexes = new List<FeatureIndexGroup>
            {
                new FeatureIndexGroup(new[] {38}, new[] {FeatureSet.CodedMains.FeatureId})
            };
        }

        /// <inheritdoc />
        internal override byte EnabledDataLength
        {
            // Eight bytes, status byte excluded; V4 to V6 inherit this value and V7 overrides it
            // with nine.
            get { return ENABLED_DATA_LENGTH; }
        }

        /// <inheritdoc />
        internal override List<FeatureIndexGroup> EnabledFeatureGroups
        {
            get
            {
                // Copying the base list keeps the base's own list unmodified, so repeated reads
                // never accumulate duplicate groups.
                List<FeatureIndexGroup> concatList = new List<FeatureIndexGroup>(base.EnabledFeatureGroups);
                // Appending after the base keeps earlier versions' groups first and this version's
                // group last.
                concatList.AddRange(_additionalFeatureIndexes);
                return concatList;
            }
        }

    }
}
