using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using Utility;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;

namespace FeatureDtlLock
{
    /// <summary>
    /// View Model for the Configured Lock Feature
    /// </summary>
    public sealed class DtlLockViewModel : DtlLockViewModelData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="readableName"></param>
        /// <param name="featureVersion"></param>
        /// <param name="featureIdExtension"></param>
        public DtlLockViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscriptions start after the base constructor has built the parameters.
            SubscribeEvents();
        }

        /// <summary>
        /// Provides a deep copy of the instance,
        /// </summary>
        /// <param name="model"></param>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached during the copy so the intermediate assignments raise no
            // handlers, then reattached, and one change notification is sent at the end.
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();

            InvokeViewModelChanged(false);
        }
    }

    /// <summary>
    /// View Model Data Class for the Configured Lock Feature
    /// Contains methods for accessing parameters and preparing to pass them to GUI Bindings
    /// </summary>
    public class DtlLockViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Parameter dictionary, defaults and validators are set up in this order because
        /// ValidateViewModel indexes the Enabled parameter that InitializeParameterDictionary
        /// creates.
        /// </summary>
        private const byte ENABLE_DTL_LOCK_VALUE = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="readableName"></param>
        /// <param name="featureVersion"></param>
        /// <param name="featureIdExtension"></param>
        public DtlLockViewModelData(string featureId,
            string readableName,
        int featureVersion = 1,
        int? featureIdExtension = null)
            : base(featureId,
            readableName,
            featureVersion,
            featureIdExtension)

        {
            InitializeParameterDictionary();
            ValidateViewModel();
            ValidateModelDelegate = DtlLockValidators.ValidateViewModel;
            CorrectModelDelegate = DtlLockValidators.ValidateViewModelForSave;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="model">the object to copy</param>
        private DtlLockViewModelData(DtlLockViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = DtlLockValidators.ValidateViewModel;
            CorrectModelDelegate = DtlLockValidators.ValidateViewModelForSave;

            InitializeParameterDictionary();
            // The source's parameter value goes through FeatureEnabled so the enable state and
            // parameter start out matching before the base copy runs.
            FeatureEnabled = model.EnableDtlLockValue.Value;

            base.Copy(model);
        }

        public Parameter<bool> EnableDtlLockValue
        {
            get
            {
                return (Parameter<bool>)Parameters[FeatureSet.DtlLock.Enabled];
            }
        }

        /// <summary>
        /// Clone goes through the private copy constructor, so the result always has the data type
        /// and not the derived view model type.
        /// </summary>
        public override object Clone()
        {
            return new DtlLockViewModelData(this);
        }

        /// <summary>
        /// Keeps the DTL lock parameter in step with the feature's enable state
        /// </summary>
        public override bool FeatureEnabled
        {
            get
            {
                return base.FeatureEnabled;
            }
            set
            {
                // The value is read back from the base getter, so any adjustment the base setter
                // makes also reaches the parameter.
                base.FeatureEnabled = value;

                bool newEnableValue = FeatureEnabled;

                // Writing only on a real change avoids setting the parameter again when it already
                // holds the value.
                if (EnableDtlLockValue.Value != newEnableValue)
                {
                    EnableDtlLockValue.Value = newEnableValue;
                }
            }
        }

        /// <summary>
        /// Creates a deep copy of the given view model.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            // Only lock models are accepted; any other type is rejected with an ArgumentException.
            if (model is DtlLockViewModelData rhsModel)
            {
                base.Copy(model);
                // FeatureEnabled follows the source's parameter value, not its enable state, which
                // keeps the two in step.
                FeatureEnabled = rhsModel.EnableDtlLockValue.Value;
                InvokeViewModelChanged(false);
                return;
            }

            throw new ArgumentException(Strings.SecondaryLabel);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is DtlLockViewModelData otherFeatureViewModel))
            {
                return false;
            }

            // With configuration comparison on, matching lock values count as equal at once,
            // without checking the remaining parameters.
            if (compareConfiguration &&
                (otherFeatureViewModel.EnableDtlLockValue.Value == EnableDtlLockValue.Value))
            {
                return true;
            }
            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Initializes the parameter dictionary
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // The Enabled parameter is restricted to service privileges; this replaces any
            // existing dictionary.
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    FeatureSet.DtlLock.Enabled, new Parameter<bool>(FeatureSet.DtlLock.Enabled, Strings.EnableParameterLabel, true, PasswordPrivileges.Service, false)
                }
            };
        }

        /// <summary>
        /// Sets the default limits and value of the parameter
        /// </summary>
        private void ValidateViewModel()
        {
            // Defaults: the feature is enabled, the parameter is limited to false..true and starts
            // as true.
            _enabled = true;
            ((Parameter<bool>)Parameters[FeatureSet.DtlLock.Enabled]).Min = false;
            ((Parameter<bool>)Parameters[FeatureSet.DtlLock.Enabled]).Max = true;
            ((Parameter<bool>)Parameters[FeatureSet.DtlLock.Enabled]).Value = true;
        }
    }
}
