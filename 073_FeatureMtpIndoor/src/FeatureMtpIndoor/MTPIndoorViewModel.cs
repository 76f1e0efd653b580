/*
 * Keeps the feature's view model consistent whenever one of seven watched parameters changes: each
 * handler runs ValidateAndCorrect, and some also reset the min/max defaults, before raising a
 * property-changed notification for that parameter. The _subscribed flag makes attaching and
 * detaching the handlers idempotent. Several handlers detach every handler while they validate or
 * reset defaults, so parameter writes made by those calls do not re-enter these handlers. Copy
 * follows the same pattern around the base copy.
 */
using FeatureGenerics.Validator;
using System;

namespace FeatureMtpIndoor
{
    public class MTPIndoorViewModel : MTPIndoorViewModelData
    {
        /// <summary>
        /// Tracks whether the handlers are attached; without it a second SubscribeEvents would add
        /// each delegate twice, and every change would then be handled twice.
        /// </summary>
        private bool _subscribed;

        /// <summary>
        /// Handlers are attached at construction, so edits are validated from the start.
        /// </summary>
        public MTPIndoorViewModel(string featureId, string readableName, ViewModelValidator.ValidateModel modelValidator, ViewModelValidator.CorrectModel modelCorrector, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, modelValidator, modelCorrector, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Detaching first means the values written by base.Copy do not fire the per-parameter
        /// handlers one by one; a single view-model change notification is raised once the handlers
        /// are back.
        /// </summary>
        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }

        public override void SubscribeEvents()
        {
            if (_subscribed)
            {
                return;
            }

            Parameters[MTPIndoorParameters.Schedule].ParameterChanged += ScheduleChanged;
            Parameters[MTPIndoorParameters.MinValueDistance].ParameterChanged += MinValueDistanceChanged;
            Parameters[MTPIndoorParameters.SelectedResistance].ParameterChanged += SelectedResistanceChanged;
            Parameters[MTPIndoorParameters.Resistancevalue].ParameterChanged += ResistancevalueChanged;
            Parameters[MTPIndoorParameters.Betavalue].ParameterChanged += BetavalueChanged;
            Parameters[MTPIndoorParameters.HasTurnOffPoint].ParameterChanged += HasTurnOffPointChanged;
            Parameters[MTPIndoorParameters.LedLightEnginesEnabled].ParameterChanged += LedLightEnginesEnabledChanged;
            _subscribed = true;
        }

        /// <summary>
        /// Removes the same seven handlers SubscribeEvents adds, in a different order, which has no
        /// effect on the result.
        /// </summary>
        public override void UnsubscribeEvents()
        {
            if (!_subscribed)
            {
                return;
            }
            Parameters[MTPIndoorParameters.Schedule].ParameterChanged -= ScheduleChanged;
            Parameters[MTPIndoorParameters.MinValueDistance].ParameterChanged -= MinValueDistanceChanged;
            Parameters[MTPIndoorParameters.SelectedResistance].ParameterChanged -= SelectedResistanceChanged;
            Parameters[MTPIndoorParameters.LedLightEnginesEnabled].ParameterChanged -= LedLightEnginesEnabledChanged;
            Parameters[MTPIndoorParameters.Betavalue].ParameterChanged -= BetavalueChanged;
            Parameters[MTPIndoorParameters.HasTurnOffPoint].ParameterChanged -= HasTurnOffPointChanged;
            Parameters[MTPIndoorParameters.Resistancevalue].ParameterChanged -= ResistancevalueChanged;
            _subscribed = false;
        }

        private void MinValueDistanceChanged(object sender, EventArgs e)
        {
            ValidateAndCorrect();
            InvokePropertyChanged(MTPIndoorParameters.MinValueDistance);
        }

        /// <summary>
        /// Validation runs before the min/max defaults are rebuilt, and both steps run with the
        /// handlers detached.
        /// </summary>
        private void ResistancevalueChanged(object sender, EventArgs eventArgs)
        {
            UnsubscribeEvents();

            ValidateAndCorrect();
            InitMinMaxDefaults();

            SubscribeEvents();

            // Raised only after the handlers are re-attached, so listeners see the corrected
            // values.
            InvokePropertyChanged(MTPIndoorParameters.Resistancevalue);
        }

        private void BetavalueChanged(object sender, EventArgs eventArgs)
        {
            UnsubscribeEvents();

            ValidateAndCorrect();
            InitMinMaxDefaults();

            SubscribeEvents();

            InvokePropertyChanged(MTPIndoorParameters.Betavalue);
        }

        private void ScheduleChanged(object sender, EventArgs eventArgs)
        {
            ValidateAndCorrect();
            InvokePropertyChanged(MTPIndoorParameters.Schedule);
        }

        private void HasTurnOffPointChanged(object sender, EventArgs eventArgs)
        {
            ValidateAndCorrect();
            InvokePropertyChanged(MTPIndoorParameters.HasTurnOffPoint);
        }

        /// <summary>
        /// Only validates, with no defaults reset, but detaches the handlers like the resistance
        /// handlers do.
        /// </summary>
        private void LedLightEnginesEnabledChanged(object sender, EventArgs eventArgs)
        {
            UnsubscribeEvents();

            ValidateAndCorrect();

            SubscribeEvents();

            InvokePropertyChanged(MTPIndoorParameters.LedLightEnginesEnabled);
        }

        /// <summary>
        /// Unlike the resistance-value and beta handlers, the min/max defaults are rebuilt before
        /// validation, so validation checks against the new defaults.
        /// </summary>
        private void SelectedResistanceChanged(object sender, EventArgs eventArgs)
        {
            UnsubscribeEvents();

            InitMinMaxDefaults();
            ValidateAndCorrect();

            SubscribeEvents();

            InvokePropertyChanged(MTPIndoorParameters.SelectedResistance);
        }
    }
}
