using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureCodedLight
{
    /// <seealso cref="FeatureGenerics.ViewModel.FeatureViewModel" />
    public class CodedLightViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Enabled starts false until loaded from configuration or read from a device.
        /// </summary>
        public CodedLightViewModelData(
            string featureId, 
            string readableName, 
            int featureVersion = 1, 
            int? featureIdExtension = null) : base(
                featureId, 
                readableName, 
                featureVersion, 
                featureIdExtension
            )
        {
            // Initialize Enabled feature
            this._enabled = false;
        }

        // Clone constructor
        private CodedLightViewModelData(CodedLightViewModelData model) : base(
            model.FeatureId,
            model.ReadableName,
            model.FeatureVersion,
            model.FeatureIdExtension
        )
        {
            // Copy model
            base.Copy(model);
        }

        #region Public methods
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The private clone constructor builds through the same base constructor and then
            // copies state, so the clone is a plain data model without event subscriptions.
            return new CodedLightViewModelData(this);
        }

        /// <summary>
        /// Determines whether [is equals from device] [the specified data object]. 
        /// </summary>
        /// <param name="other">The compared model.</param>
        /// <param name="compareEnable">if set to <c>true</c> [compare enable].</param>
        /// <param name="compareConfiguration">if set to <c>true</c> [compare configuration].</param>
        /// <returns>
        ///   <c>true</c> if [is equals from device] [the specified data object]; otherwise, <c>false</c>.
        /// </returns>
        public override bool EqualsViewModelFromDevice(
            FeatureViewModel other, 
            bool compareEnable, 
            bool compareConfiguration)
        {
            // A model of another type compares as equal, so it is never reported as differing from
            // the device.
            var that = other as CodedLightViewModelData;
            if (that == null)
                return true;

            return base.EqualsWithParams(that, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            // Copy model
            base.Copy(model);

            // Invoke view model changed event
            InvokeViewModelChanged(true);
        }

        /// <summary>
        /// The feature has no parameters beyond Enabled, so the dictionary stays empty.
        /// </summary>
        public override void InitializeParameterDictionary()
        {
            // NOP
        }
        #endregion Public methods
    }
}
