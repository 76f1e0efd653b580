using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using static Utility.FeatureSet;

namespace FeatureFcc
{
    /// <summary>
    /// Holds the test mode, ZigBee channel, transmit power and light level as named parameters,
    /// with validation and correction delegates wired in by both constructors.
    /// </summary>
    public class FccViewModelData : FeatureViewModel
    {
        #region Ctor/Dtor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="featureId">The feature id</param>
        /// <param name="readableName">The feature name</param>
        /// <param name="featureVersion">The version of the feature</param>
        /// <param name="featureIdExtension">additional special index for specific features</param>
        public FccViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {

            ValidateModelDelegate = ViewModelValidators.ValidateFccModel;
            CorrectModelDelegate = ViewModelValidators.CorrectFccModel;
            // The parameter dictionary must exist before SetParameterDefaults, because every typed
            // property indexes into it and would fail on a missing key.
            InitializeParameterDictionary();
            SetParameterDefaults();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="model">The view model to copy from it data</param>
        private FccViewModelData(FccViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = ViewModelValidators.ValidateFccModel;
            CorrectModelDelegate = ViewModelValidators.CorrectFccModel;
            InitializeParameterDictionary();
            // Unlike the public constructor, defaults are not applied here; values, ranges and the
            // enabled flag come from the source model through the base copy.
            base.Copy(model);
        }

        #endregion

        #region Constants

        /// <summary>
        /// The default value of the zigbee channel 
        /// </summary>
        public int ZigBeeChannelDefaultValue => (int)FccTestChannelFid.Channel_15;

        /// <summary>
        /// The default value of the Tx Power
        /// </summary>
        public int TxPowerDefaultValue => (int)FccTxPowerFid.C14;

        #endregion
        #region Public Properties

        /// <summary>
        /// The test id parameter
        /// </summary>
        public Parameter<int> TestId => (Parameter<int>)Parameters[Fcc.TestId];

        /// <summary>
        /// The zigbee channel parameter
        /// </summary>
        public Parameter<int> ZigBeeChannel => (Parameter<int>)Parameters[Fcc.ZigBeeChannel];

        /// <summary>
        /// The tx power value parameter
        /// </summary>
        public Parameter<int> TxPower => (Parameter<int>)Parameters[Fcc.TxPower];

        /// <summary>
        /// The light level parameter
        /// </summary>
        public Parameter<int> LightLevel => (Parameter<int>)Parameters[Fcc.LightLevel];
        #endregion

        #region Public Methods

        /// <summary>
        /// Changes the value of the TX power to the default one
        /// </summary>
        public void SetTxPowerToDefaultValue()
        {
            TxPower.Value = TxPowerDefaultValue;
        }

        /// <summary>
        /// Changes the value of the ZigBee to the default one
        /// </summary>
        public void SetZigBeeChannelToDefault()
        {
            ZigBeeChannel.Value = ZigBeeChannelDefaultValue;
        }

        /// <summary>
        /// Clone the view model
        /// </summary>
        /// <returns>the cloned view model</returns>
        public override object Clone()
        {
            // The cast picks the private copy constructor instead of another overload.
            return new FccViewModelData(this);
        }

        /// <summary>
        /// Check if the object is different/equal to the model.
        /// </summary>
        /// <param name="other">The model to compare</param>
        /// <param name="compareEnable">should compare the enable feature</param>
        /// <param name="compareConfiguration">should compare the configuration</param>
        /// <returns>True if they are the same</returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A model of another type, or null, is never equal, so the parameter comparison only
            // sees models with the same four keys.
            FccViewModelData otherModel = other as FccViewModelData;
            if (otherModel is null)
                return false;

            return EqualsWithParams(otherModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copy the data to the current model from a different one
        /// </summary>
        /// <param name="model">the model of the other view model</param>
        public override void Copy(FeatureViewModel model)
        {
            // Only models of this type are accepted, since the base copy assumes matching
            // parameter keys; any other type throws ArgumentException.
            if (model is FccViewModelData model2)
                base.Copy(model);
            else
                throw new ArgumentException("The model is not of light level feature");

            // Raised after the copy so listeners see the final enabled state and values.
            InvokeViewModelChanged(FeatureEnabled);
        }

        /// <summary>
        /// Inits the parameters dictionary at the needed way
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Replaces any existing dictionary, so calling this again drops current values, ranges
            // and defaults; all four parameters share the same minimum bit size argument.
            Parameters = new Dictionary<string, Parameter>
            {
                {Fcc.TestId, new Parameter<int>(Fcc.TestId, Strings.TestIdDisplayName, false, (int)FccParamesMinRange.FccTestParameterMinBitSize, true)},
                {Fcc.ZigBeeChannel, new Parameter<int>(Fcc.ZigBeeChannel, Strings.ZigBeeChannelDisplayName, false, (int)FccParamesMinRange.FccTestParameterMinBitSize, true)},
                {Fcc.TxPower, new Parameter<int>(Fcc.TxPower, Strings.TxPowerDisplayName, false, (int)FccParamesMinRange.FccTestParameterMinBitSize, true)},
                {Fcc.LightLevel, new Parameter<int>(Fcc.LightLevel, Strings.LightLevelDisplayName, false, (int)FccParamesMinRange.FccTestParameterMinBitSize, true)}
            };

        }


        #endregion


        #region Private Method

        /// <summary>
        /// Sets the ranges and the default values of the parameters.
        /// </summary>
        private void SetParameterDefaults()
        {
            // The feature starts enabled, while each parameter starts at the low end of its range
            // except TxPower and LightLevel.
            FeatureEnabled = true;

            TestId.Max = (int)FccTestFid.ApplySetForZBRF4CE_Test;
            TestId.Min = (int)FccTestFid.IDLE_Test;
            TestId.Value = (int)FccTestFid.IDLE_Test;

            ZigBeeChannel.Max = (int)FccTestChannelFid.Channel_22;
            ZigBeeChannel.Min = (int)FccTestChannelFid.Channel_15;
            ZigBeeChannel.Value = (int)FccTestChannelFid.Channel_15;

            TxPower.Max = (int)FccTxPowerFid.C8;
            TxPower.Min = (int)FccTxPowerFid.CMINUS14;
            // The default transmit power is C14, which differs from the range bounds CMINUS14 and
            // C8; this default matches TxPowerDefaultValue.
            TxPower.Value = (int)FccTxPowerFid.C14;

            LightLevel.Max = (int)FccLightLevelFid.Level8;
            LightLevel.Min = (int)FccLightLevelFid.Level1;
            // Light level starts at its maximum, Level8.
            LightLevel.Value = (int)FccLightLevelFid.Level8;
        }
        #endregion




    }
}
