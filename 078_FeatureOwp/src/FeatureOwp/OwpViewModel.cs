using System;
using System.Linq;
using FeatureGenerics.ViewModel;

namespace FeatureOwp
{
    /// <summary>Feature view model.</summary>
    public sealed class OwpViewModel : OwpViewModelData
    {
        /// <summary>Flags if the model has subscribed to its parameters events.</summary>
        private bool _subscribed;

        /// <summary>Initializes a new instance of the OwpViewModel class.</summary>
        /// <param name="featureId">Feature Identifier</param>
        /// <param name="readableName">Readable Name</param>
        /// <param name="featureVersion">Feature Version</param>
        /// <param name="featureIdExtension">Feature Id Extension</param>
        public OwpViewModel(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscribing here means password and confirmation edits validate from construction
            // onward, without a separate call.
            SubscribeEvents();
        }

        /// <summary>Gets or sets the Feature's enabled</summary>
        public override bool FeatureEnabled
        {
            get { return _enabled; }
            set
            {
                // Nothing changes and no event fires when the model has no enable flag or the
                // value is unchanged, so listeners only see real transitions.
                if (this.HasEnabled && value != _enabled)
                {
                    _enabled = value;
                    // The change is announced before validation, so handlers of the enabled change
                    // see the old validation state.
                    InvokeFeatureEnabledChanged();
                    // Validation runs again because the enabled state is taken into account when
                    // checking the entries.
                    Validate();
                }
            }
        }

        /// <summary>Copies the model data from the provided model to this model.</summary>
        /// <param name="model">Model to copy from.</param>
        public override void Copy(FeatureViewModel model)
        {
            // Handlers are detached before copying so the copy does not run validation and raise
            // property changes once per parameter.
            UnsubscribeEvents();
            base.Copy(model);
            // Reattaching after the copy restores validation on later edits; the guard flag
            // prevents double subscription.
            SubscribeEvents();
            // A single change notification replaces the per parameter ones suppressed during the
            // copy.
            InvokeViewModelChanged(false);
        }

        /// <summary>Subscribe to parameter events.</summary>
        public override void SubscribeEvents()
        {
            // The flag makes repeated calls harmless; without it each call would add another
            // handler and every edit would validate several times.
            if (!_subscribed)
            {
                // All eight entries, four passwords and four confirmations, share the same
                // pattern: validate, then notify.
                Parameters[ParameterNames.Password0Name].ParameterChanged +=
                    Password0ParamChanged;
                Parameters[ParameterNames.Password1Name].ParameterChanged +=
                    Password1ParamChanged;
                Parameters[ParameterNames.Password2Name].ParameterChanged +=
                    Password2ParamChanged;
                Parameters[ParameterNames.Password3Name].ParameterChanged +=
                    Password3ParamChanged;
                Parameters[ParameterNames.Verify0Name].ParameterChanged +=
                    Verify0ParamChanged;
                Parameters[ParameterNames.Verify1Name].ParameterChanged +=
                    Verify1ParamChanged;
                Parameters[ParameterNames.Verify2Name].ParameterChanged +=
                    Verify2ParamChanged;
                Parameters[ParameterNames.Verify3Name].ParameterChanged +=
                    Verify3ParamChanged;
                // Set only after all eight handlers are attached, so the flag marks a complete
                // subscription.
                _subscribed = true;
            }
        }

        /// <summary>Unsubscribes events on the parameters.</summary>
        public override void UnsubscribeEvents()
        {
            // Unsubscribing when not subscribed is a no-op, so calls need not be paired.
            if (_subscribed)
            {
                Parameters[ParameterNames.Password0Name].ParameterChanged -=
                    Password0ParamChanged;
                Parameters[ParameterNames.Password1Name].ParameterChanged -=
                    Password1ParamChanged;
                Parameters[ParameterNames.Password2Name].ParameterChanged -=
                    Password2ParamChanged;
                Parameters[ParameterNames.Password3Name].ParameterChanged -=
                    Password3ParamChanged;
                Parameters[ParameterNames.Verify0Name].ParameterChanged -=
                    Verify0ParamChanged;
                Parameters[ParameterNames.Verify1Name].ParameterChanged -=
                    Verify1ParamChanged;
                Parameters[ParameterNames.Verify2Name].ParameterChanged -=
                    Verify2ParamChanged;
                Parameters[ParameterNames.Verify3Name].ParameterChanged -=
                    Verify3ParamChanged;
                // Cleared after all eight handlers are removed, so a later subscribe attaches each
                // exactly once.
                _subscribed = false;
            }
        }

        /// <summary>Invokes property changed for Password 0.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Password0ParamChanged(object sender, EventArgs eventArgs)
        {
            // Validation runs before the notification so bound views read the updated error state
            // for password 0.
            Validate();
            InvokePropertyChanged(ParameterNames.Password0Name);
        }

        /// <summary>Invokes property changed for Password 1.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Password1ParamChanged(object sender, EventArgs eventArgs)
        {
            // Validation first so the notification for password 1 reflects the new result.
            Validate();
            InvokePropertyChanged(ParameterNames.Password1Name);
        }

        /// <summary>Invokes property changed for Password 2.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Password2ParamChanged(object sender, EventArgs eventArgs)
        {
            // Validation first so the notification for password 2 reflects the new result.
            Validate();
            InvokePropertyChanged(ParameterNames.Password2Name);
        }

        /// <summary>Invokes property changed for Password 3.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Password3ParamChanged(object sender, EventArgs eventArgs)
        {
            // Validation first so the notification for password 3 reflects the new result.
            Validate();
            InvokePropertyChanged(ParameterNames.Password3Name);
        }

        /// <summary>Invokes property changed for Verify 0.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Verify0ParamChanged(object sender, EventArgs eventArgs)
        {
            // Changing a confirmation revalidates too, since a match depends on both entries, not
            // only the password.
            Validate();
            InvokePropertyChanged(ParameterNames.Verify0Name);
        }

        /// <summary>Invokes property changed for Verify 1.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Verify1ParamChanged(object sender, EventArgs eventArgs)
        {
            // Validation first so the notification for confirmation 1 reflects the new result.
            Validate();
            InvokePropertyChanged(ParameterNames.Verify1Name);
        }

        /// <summary>Invokes property changed for Verify 2.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Verify2ParamChanged(object sender, EventArgs eventArgs)
        {
            // Validation first so the notification for confirmation 2 reflects the new result.
            Validate();
            InvokePropertyChanged(ParameterNames.Verify2Name);
        }

        /// <summary>Invokes property changed for Verify 3.</summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="eventArgs">Event Arguments.</param>
        private void Verify3ParamChanged(object sender, EventArgs eventArgs)
        {
            // Validation first so the notification for confirmation 3 reflects the new result.
            Validate();
            InvokePropertyChanged(ParameterNames.Verify3Name);
        }
        
    }
}
