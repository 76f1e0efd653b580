/*
 * Holds the feature's two parameters, a lamp-up time in hours and a reset flag, in the parameter
 * dictionary of FeatureViewModel and exposes them as typed properties. The public constructor
 * builds the dictionary and then applies limits and defaults. The private constructor used by
 * Clone builds a new dictionary and copies values from the source. Comparing with a model read
 * from a device first clears a pending local reset flag, and Copy refuses models of any other
 * type.
 */
using FeatureGenerics.ViewModel;
using FeatureResetModulesValuesCommand.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Utility;

namespace FeatureResetModulesValuesCommand
{
    public class ResetModulesValuesCommandViewModelData : FeatureViewModel
    {
        public ResetModulesValuesCommandViewModelData(string featureId,
                                             string readableName,
                                             int featureVersion = 1,
                                             int? featureIdExtension = null)
            : base(featureId,
                   readableName,
                   featureVersion,
                   featureIdExtension)
        {
            InitializeParameterDictionary();

            Initialize();
        }

        //clone data
        private ResetModulesValuesCommandViewModelData(ResetModulesValuesCommandViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // Gives the clone its own new parameter objects before FeatureViewModel.Copy copies
            // from the source. Calling the base Copy directly skips the type check and change
            // event of the override below.
            InitializeParameterDictionary();

            base.Copy(model);
        }

        #region Public

        /// <summary>
        /// Both casts rely on the keys and types set in InitializeParameterDictionary, and a
        /// missing key or different parameter type would throw.
        /// </summary>
        public Parameter<int> SetLampUpTime => (Parameter<int>)this.Parameters[ResetModulesValuesCommandViewModelData.ParameterNames.SetLampUpTimeKey];

        public Parameter<bool> ResetEnabled => (Parameter<bool>)this.Parameters[ResetModulesValuesCommandViewModelData.ParameterNames.ResetEnabledKey];

        public override object Clone()
        {
            return new ResetModulesValuesCommandViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, Boolean compareEnable, Boolean compareConfiguration)
        {
            ResetModulesValuesCommandViewModelData model = other as ResetModulesValuesCommandViewModelData;

            if (model == null)
            {
                return false;
            }

            // This changes the local model. If the reset flag is set here but not in the device
            // model, the local flag is cleared before EqualsWithParams runs. Example: local true
            // and device false leave both at false for that comparison.
            if (this.ResetEnabled.Value != false && !model.ResetEnabled.Value)
            {
                this.ResetEnabled.Value = false;
            }

            return this.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            // Accepts this type or a subclass, and throws ArgumentException with the localized
            // message for anything else.
            if (!(model is ResetModulesValuesCommandViewModelData))
            {
                throw new ArgumentException(Properties.Strings.ModelWrongObjectType);
            }
            base.Copy(model);
            this.InvokeViewModelChanged(false);
        }

        #endregion

        #region Private
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> dict = new Dictionary<string, Parameter>();

            // Value in hours, shown with the hours unit; the data handler converts it to seconds
            // for the device.
            dict.Add(ParameterNames.SetLampUpTimeKey, new Parameter<int>(ParameterNames.SetLampUpTimeKey, Strings.LampUpTimeLabel, true, (ulong)ReadWriteAccessType.RWL, false) { Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Hours });
            dict.Add(ParameterNames.ResetEnabledKey, new Parameter<bool>(ParameterNames.ResetEnabledKey, "", true, (ulong)ReadWriteAccessType.RWL, false));

            this.Parameters = dict;
        }

        private void Initialize()
        {
            // Turns off HasEnabled and sets the limits below: 0 to 200000 hours, default 0, reset
            // flag off. At 200000 hours the handler writes 720000000 seconds, which still fits in
            // an int.
            this.HasEnabled = false;

            #region ranges

            ((Parameter<int>)this.Parameters[ParameterNames.SetLampUpTimeKey]).Max = 200000;
            ((Parameter<int>)this.Parameters[ParameterNames.SetLampUpTimeKey]).Min = 0;
            ((Parameter<int>)this.Parameters[ParameterNames.SetLampUpTimeKey]).Value = 0;
            ((Parameter<bool>)this.Parameters[ParameterNames.ResetEnabledKey]).Value = false;

            #endregion
        }
        #endregion

        /// <summary>
        /// Dictionary keys shared by the dictionary setup, the typed properties and Initialize.
        /// </summary>
        private static class ParameterNames
        {
            public static string SetLampUpTimeKey => "SetLampUpTime";
            public static string ResetEnabledKey => "ResetEnabled";
        }
    }
}
