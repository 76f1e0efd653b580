/*
 * Holds the editable state of the NTC-on-LED-set feature. It is built on the MTP indoor view
 * model, with resistance-dim validation and correction delegates handed to the base. The parameter
 * defaults fix the beta and resistance-value ranges at zero, disable the turn-off point and set
 * the dim level to 0–100 with a default of 100. Clone and Copy carry the ShowAocWarning flag
 * alongside the base parameters. Subscribing to Schedule and MinValueDistance changes makes each
 * edit run validation and raise property-change notifications.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using System;

namespace FeatureMtpIndoor.NtcOnLedSet
{
    public class NtcOnLedSetViewModelData : MTPIndoorViewModel
    {
        #region Private members
        /// <summary>
        /// Guards SubscribeEvents and UnsubscribeEvents so the handlers are attached at most once
        /// and detached only when attached.
        /// </summary>
        private bool _subscribed;
        #endregion Private members

        #region Constructors
        public NtcOnLedSetViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, NtcOnLedSetValidator.ValidateResistanceDims, NtcOnLedSetValidator.CorrectResistanceDims, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
        }

        /// <summary>
        /// Used only by Clone. It calls base.Copy directly rather than the override, so Betavalue
        /// and Resistancevalue are not reset here and no view-model change event is raised.
        /// </summary>
        private NtcOnLedSetViewModelData(NtcOnLedSetViewModelData model) : base(model.FeatureId, model.ReadableName, NtcOnLedSetValidator.ValidateResistanceDims, NtcOnLedSetValidator.CorrectResistanceDims, model.FeatureVersion, model.FeatureIdExtension)
        {
            HasEnabled = true;
            InitializeParameterDictionary();
            ShowAocWarning = model.ShowAocWarning;
            base.Copy(model);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Like ResistanceStopDim and DimLevel, this reads through to the schedule parameter, so it
        /// throws if that entry is not an MTPIndoorSchedule.
        /// </summary>
        public Parameter<int> ResistanceStartDim
        {
            get { return ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStartDim; }
        }

        public Parameter<int> ResistanceStopDim
        {
            get { return ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStopDim; }
        }

        public Parameter<int> DimLevel
        {
            get { return ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel; }
        }

        public bool ShowAocWarning { get; set; }
        #endregion Properties

        #region FeatureViewModel Methods
        public override object Clone()
        {
            return new NtcOnLedSetViewModelData(this);
        }

        /// <summary>
        /// Returns false for any other model type. A ShowAocWarning mismatch returns early only
        /// when configuration is compared. Otherwise both base comparisons always run and are
        /// combined with AND.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var model = other as NtcOnLedSetViewModelData;
            if (model == null)
                return false;

            bool equal = true;

            // if the configuration state is to be compared and are not equal -> return false
            if (compareConfiguration)
            {
                if (!ShowAocWarning.Equals(model.ShowAocWarning))
                    return false;
            }            

            // compare FeatureViewModel there Parameters
            equal &= base.EqualsViewModelFromDevice(model, compareEnable, compareConfiguration);

            // compare schedules
            equal &= base.EqualsWithParams(model, compareEnable, compareConfiguration);            

            return equal;
        }

        /// <summary>
        /// Throws for a model of another type. After the base copy, Betavalue and Resistancevalue
        /// are forced to 0, matching the zero range set at initialization. Listeners are notified
        /// once at the end.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var ntcOnledModel = model as NtcOnLedSetViewModelData;
            if (ntcOnledModel == null)
                throw new ArgumentException("model is not a NtcOnledModel");

            ShowAocWarning = ntcOnledModel.ShowAocWarning;
            base.Copy(model);
            ((Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]).Value = 0;
            ((Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]).Value = 0;
            InvokeViewModelChanged(false);
        }

        public override void SubscribeEvents()
        {
            if (!_subscribed)
            {
                _subscribed = true;
                Parameters[MTPIndoorParameters.Schedule].ParameterChanged += OnParameterChanged;
                Parameters[MTPIndoorParameters.MinValueDistance].ParameterChanged += OnParameterChanged;
            }
        }

        public override void UnsubscribeEvents()
        {
            if (_subscribed)
            {
                _subscribed = false;
                Parameters[MTPIndoorParameters.Schedule].ParameterChanged -= OnParameterChanged;
                Parameters[MTPIndoorParameters.MinValueDistance].ParameterChanged -= OnParameterChanged;
            }
        }

        /// <summary>
        /// Compares only ShowAocWarning; parameter equality is left to the other comparison
        /// methods.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var model = other as NtcOnLedSetViewModelData;
            if (model == null)
                return false;

            return ShowAocWarning.Equals(model.ShowAocWarning);
        }
        #endregion FeatureViewModel Methods

        #region Private methods
        private void OnParameterChanged(object sender, EventArgs e)
        {
            Validate();
            InvokePropertyChanged(MTPIndoorParameters.MinValueDistance);
        }
        /// <summary>
        /// Which overload a subscription binds to depends on the ParameterChanged delegate type.
        /// Whatever parameter changed, Schedule change is announced afterwards.
        /// </summary>
        private void OnParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            switch (((Parameter)sender).Name)
            {
                case var name when name == MTPIndoorParameters.Schedule:
                    // Detaching during Validate keeps any parameter changes it makes from
                    // re-entering this handler. The handlers are reattached afterwards.
                    UnsubscribeEvents();
                    Validate();
                    SubscribeEvents();
                    break;
                case var name when name == MTPIndoorParameters.MinValueDistance:
                    if (((Parameter)sender).Name == MTPIndoorParameters.MinValueDistance)
                    {
                        Validate();
                    }
                    break;                
            }
            InvokePropertyChanged(MTPIndoorParameters.Schedule);
        }

        /// <summary>
        /// Sets the base enabled field directly rather than through a property. It runs in both
        /// constructors before any copying, so copied values overwrite these defaults.
        /// </summary>
        private void InitializeParameterDictionary()
        {
            _enabled = false;
            HasEnabled = true;
            ShowAocWarning = false;
            ((Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]).Min = 0;
            ((Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]).Max = 0;
            ((Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]).Min = 0;
            ((Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]).Max = 0;
            ((Parameter<bool>)Parameters[MTPIndoorParameters.HasTurnOffPoint]).Value = false;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Min = 0;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Max = 100;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Value = 100;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RTurnOff.Min = 0;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RTurnOff.Max = 0;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RTurnOff.Value = 0;
        }
        #endregion Private methods
    }
}
