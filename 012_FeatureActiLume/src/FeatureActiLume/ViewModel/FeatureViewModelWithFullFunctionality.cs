using System;
using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Base class for FeatureActiLume <see cref="FeatureViewModel"/>s that need to support FullFunctionality flag.
    /// </summary>
    public abstract class FeatureViewModelWithFullFunctionality : FeatureViewModel
    {
        /// <summary>
        /// Determines whether the feature implements full functionality.
        /// </summary>
        public bool FullFunctionality { get; set; }

        /// <summary>
        /// Constructor of class.
        /// </summary>
        /// <param name="featureId">Guid of feature.</param>
        /// <param name="readableName">Feature display name.</param>
        /// <param name="featureVersion">Version of the feature view model.</param>
        /// <param name="featureIdExtension">Extension to feature Guid.</param>
        protected FeatureViewModelWithFullFunctionality(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
        }

        /// <summary>
        /// Returns <langword>true</langword> if the <paramref name="other"/> <see cref="FeatureViewModel"/> represents
        /// the same settings as this ViewModel. Used to compare this ViewModel with its corresponding ViewModel which is
        /// queried from the device.
        /// </summary>
        /// <param name="other">The other <see cref="FeatureViewModel"/> to compare this ViewModel with.</param>
        /// <param name="compareEnable">
        /// <langword>true</langword> if the enable/disable settings of the ViewModels are to be considered while
        /// comparing the ViewModels, <langword>false</langword> otherwise.
        /// </param>
        /// <param name="compareConfiguration">
        /// <langword>true</langword> if the configurations of the ViewModels are to be considered while comparing the
        /// ViewModels, <langword>false</langword> otherwise.
        /// </param>
        /// <returns><langword>true</langword> if the ViewModels are equal, <langword>false</langword> otherwise.</returns>
        public abstract override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        /// <summary>
        /// Creates a clone of this <see cref="FeatureViewModel"/>.
        /// </summary>
        /// <returns>A clone of this object.</returns>
        public override abstract object Clone();
    }
}
