using System;
using System.Collections.Generic;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureTouchAndDim
{
    public class TouchAndDimViewModelData : FeatureViewModel
    {
        /// <summary>
        /// This constructor will initialize view model.
        /// This will construct the defaults directly on the parameters.
        /// </summary>
        public TouchAndDimViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            BrownOutLevel.Min = 0;
            BrownOutLevel.Max = ProtocolConstants.Get(18);
            BrownOutLevel.Value = 0;
            UseLastKnownLevel.Value = true;
            IgnoreToggleLimits.Value = false;
            TouchAndDimTWEnabled.Value = false;
            PowerOnCCT.Min = ProtocolConstants.Get(19);
            PowerOnCCT.Max = ProtocolConstants.Get(20);
            PowerOnCCT.Value = ProtocolConstants.Get(17);
        }

        /// <summary>
        /// Constructor for view model that will be a copy of the passed in model.
        /// All parameters values will be copied over.
        /// </summary>
        private TouchAndDimViewModelData(TouchAndDimViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            base.Copy(model);
        }
			
        /// <summary>
        /// This parameter determines if the feature is being supported on HTP-augmented devices
        /// </summary>
        public bool HasTWEnabled { get; set; }

        /// <summary>
        /// This parameter determines if the device supports ignoring toggle limits for Touch&Dim
        /// </summary>
        public bool HasIgnoreToggleLimits { get; set; }

        /// <summary>
        /// Returns the brownOutLevel parameter
        /// </summary>
        public Parameter<int> BrownOutLevel
        {
            get { return (Parameter<int>) this.Parameters[ParameterKeys.BrownOutLevelKey]; }
        }

        /// <summary>
        /// Returns the usCachedLastKnownLevel parameter
        /// </summary>
        public Parameter<bool> UseLastKnownLevel
        {
            get { return (Parameter<bool>) this.Parameters[ParameterKeys.UseLastKnownLevelKey]; }
        }

        /// <summary>
        /// Returns the ignoreToggleLimits parameter
        /// </summary>
        public Parameter<bool> IgnoreToggleLimits
        {
            get { return (Parameter<bool>) this.Parameters[ParameterKeys.IgnoreToggleLimitsKey]; }
        }

        /// <summary>
        /// returns CCT parameter
        /// </summary>
        public Parameter<int> PowerOnCCT
        {
            get { return (Parameter<int>) this.Parameters[ParameterKeys.PowerOnCctKey]; }
        }

        /// <summary>
        /// returns current TouchDim-TW  toggle parameter
        /// </summary>
        public Parameter<bool> TouchAndDimTWEnabled
        {
            get { return (Parameter<bool>) this.Parameters[ParameterKeys.TouchAndDimTwEnabledKey]; }
        }

        #region Copying/Cloning/Equals

        /// <summary>
        /// Makes a deep clone of the current data model
        /// </summary>
        public override object Clone()
        {
            TouchAndDimViewModelData clone = new TouchAndDimViewModelData(this);
            return clone;
        }

        /// <summary>
        /// Compares each parameter value with the values of the current Data Object.
        /// If for each parameter and its value is equal, True is returned.
        /// For any else case, False is returned.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            TouchAndDimViewModelData otherViewModel = other as TouchAndDimViewModelData;
            if (otherViewModel == null)
            {
                return false;
            }
            return EqualsWithParams(otherViewModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Takes all the values from the passed in view model and equates them to the corresponding internal parameters.
        /// Send the Changed and DataChanged event based upon update.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged(false);
        }

        #endregion

        #region Initializers

        /// <summary>
        /// This method initializes the internal dictionary of parameters.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> parameterDictionary = new Dictionary<string, Parameter>
            {
                { ParameterKeys.BrownOutLevelKey,
                    new Parameter<int>(ParameterKeys.BrownOutLevelKey, Strings.LocalizedText1, true, (ulong)ProtocolConstants.Get(7), false)
                    {
                        Unit = FeatureGenericStrings.ViewModel_Percentage
                    }
                } ,
                { ParameterKeys.UseLastKnownLevelKey,
                    new Parameter<bool>(ParameterKeys.UseLastKnownLevelKey, Strings.LocalizedText4, true, (ulong)ProtocolConstants.Get(7), false)
                } ,
                { ParameterKeys.IgnoreToggleLimitsKey,
                    new Parameter<bool>(ParameterKeys.IgnoreToggleLimitsKey, Strings.LocalizedText3, true, (ulong)ProtocolConstants.Get(7), false)
                } ,
                { ParameterKeys.PowerOnCctKey,
                    new Parameter<int>(ParameterKeys.PowerOnCctKey, Strings.LocalizedText5, true, (ulong)ProtocolConstants.Get(7), false)
                } ,
                { ParameterKeys.TouchAndDimTwEnabledKey,
                    new Parameter<bool>(ParameterKeys.TouchAndDimTwEnabledKey, Strings.LocalizedText6, true, (ulong)ProtocolConstants.Get(7), false)
                }
            };
            Parameters = parameterDictionary;
        }

        #endregion

        private static class ParameterKeys
        {
            public static string BrownOutLevelKey
            {
                get { return ViewModelConstants.TouchAndDim.BrownOutLevelId; }
            }

            public static string UseLastKnownLevelKey
            {
                get { return ViewModelConstants.TouchAndDim.UseLastKnownLevelId; }
            }

            public static string IgnoreToggleLimitsKey
            {
                get { return ViewModelConstants.TouchAndDim.IgnoreToggleLimitsId; }
            }

            public static string PowerOnCctKey
            {
                get { return ViewModelConstants.TouchAndDim.PowerOnCCTId; }
            }

            public static string TouchAndDimTwEnabledKey
            {
                get { return ViewModelConstants.TouchAndDim.TouchDimTWEnabledId; }
            }
        }
    }
}
