using System;
using Utility;

namespace FeatureDynadimmerDualChannel
{
    /// <summary>
    /// Main ViewModel for the Dynadimmer Dual Channel feature
    /// </summary>
    public sealed class DynadimmerDualChannelViewModel : DynadimmerDualChannelViewModelData
    {
        #region Event Registration

        /// <summary>
        /// Raised when the demo light level changes.
        /// </summary>
        public event EventHandler<DemoEventArgs> DemoPowerLevelChanged;

        #endregion

        #region Demo Dim Level

        /// <summary>
        /// Keep track of demo light level.
        /// </summary>
        public int DemoLightLevel
        {
            get { return _demoLightLevel; }
            set
            {
                // The event fires on every assignment, even when the value is unchanged.
                _demoLightLevel = value;
                OnDemoPowerLevelChanged();
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Track subscription status
        /// </summary>
        private bool _subscribed = false;

        /// <summary>
        /// Keep track of light levels
        /// </summary>
        private int _demoLightLevel;

        #endregion

        #region Constructor

        /// <summary>
        /// The view model must always specify a feature id, and the readable name.
        /// This constructor is also used for duplicating the view model.
        /// </summary>
        public DynadimmerDualChannelViewModel(string featureId, string readableName,
                               int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscription happens in the constructor, so a new or duplicated view model is
            // already listening.
            SubscribeEvents();
        }
        #endregion

        #region View Model Methods

        /// <summary>
        /// Configure this view model as the specified source view model
        /// </summary>
        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            // Events are removed before the copy so that changes made while copying from the
            // source model do not fire this model's handlers.
            UnsubscribeEvents();
            base.InvokeViewModelChanged(false);
            base.Copy(model);
            // Resubscribing after the copy restores listening with the copied state.
            SubscribeEvents();
        }

        /// <summary>
        /// Subscribe to events that this view model is interested in
        /// </summary>
        public override void SubscribeEvents()
        {
            // The flag makes repeated calls harmless, so handlers are never attached twice.
            if (_subscribed)
            {
                return;
            }

            base.SubscribeEvents();
            _subscribed = true;
        }

        /// <summary>
        /// Unsubscribe to all events.
        /// </summary>
        public override void UnsubscribeEvents()
        {
            // Calling this without a prior subscribe does nothing, which lets Copy call it
            // unconditionally.
            if (!_subscribed)
            {
                return;
            }

            base.UnsubscribeEvents();
            _subscribed = false;
        }

        #endregion

        #region Event-calling methods

        /// <summary>
        /// Notify whomever is subscribed about the new dim level. 
        /// </summary>
        private void OnDemoPowerLevelChanged()
        {
            // Reading the delegate into a local first means a handler removed between the null
            // check and the call does not cause a NullReferenceException.
            EventHandler<DemoEventArgs> handler = DemoPowerLevelChanged;
            if (handler == null)
                return;
            else
            {
                handler(this, new DemoEventArgs { LightLevel = DemoLightLevel });
            }
        }
        #endregion
    }
}
