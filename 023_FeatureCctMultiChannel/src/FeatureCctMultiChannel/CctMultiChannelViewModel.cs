namespace FeatureCctMultiChannel
{
    using System;
    using FeatureGenerics.Validator;
    using FeatureGenerics.ViewModel;
    using System.Reflection;
    using System.Windows;

    /// <summary>
    ///     This class is a ViewModel class for CctMultiChannel feature.
    ///     Inherits from CctMultiChannelViewModelData and it exposes the FeatureViewModel to the View.
    ///     This class should contain all the controls which needs to be displayed and should be populated with proper values.
    /// </summary>
    public sealed class CctMultiChannelViewModel : CctMultiChannelViewModelData
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="CctMultiChannelViewModel"/> class.
        /// </summary>
        /// <param name="featureId">Feature Id of the associated feature model.</param>
        /// <param name="readableName">Feature readable name of the associated feature model.</param>
        /// <param name="featureVersion">Feature version of the associated feature model.</param>
        /// <param name="featureIdExtension">Feature id extension of the associated feature model.</param>
        public CctMultiChannelViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
                : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.SubscribeEvents();
        }

        #endregion

        #region Feature View Model
        /// <summary>
        /// This method will copy view model received as input parameter into its own properties and raise the required event for the UI
        /// </summary>
        /// <param name="model">Device data model received from the driver layer.</param>
        public override void Copy(FeatureViewModel model)
        {
            // Events stay detached while the base copy and the type check run, so handlers don't
            // react to the half-copied state; they are attached again before the single change
            // notification.
            this.UnsubscribeEvents();
            base.Copy(model);

            #region Param Check
            // The base copy has already run by this point, so a model of the wrong type is
            // rejected only after the shared properties were copied.
            var data = model as CctMultiChannelViewModelData;

            if (data == null)
            {
                throw new ArgumentException(CctMultiChannelVersionInfo.AssemblyName);
            }

            #endregion
            this.SubscribeEvents();
            // Raised once, after all properties are in place and events are attached again.
            this.InvokeViewModelChanged(false);
        }
        #endregion
    }
}
