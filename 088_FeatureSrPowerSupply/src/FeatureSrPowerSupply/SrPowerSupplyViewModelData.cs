namespace FeatureSrPowerSupply
{
    using System.Collections.Generic;
    using FeatureGenerics;
    using FeatureGenerics.ViewModel;
    
    
    /// <summary>
    /// Holds all the non-logic settings methods for the SrPowerSupply Feature view model data.
    /// </summary>
    public class SrPowerSupplyViewModelData : FeatureViewModel
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SrPowerSupplyViewModelData"/> class.
        /// </summary>
        /// <param name="featureId">Unique identifier for the feature.</param>
        /// <param name="readableName">Name of the feature to show in a human readable format.</param>
        public SrPowerSupplyViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : 
                base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The dictionary has to exist before InitializeParameters, which casts entries out of
            // it by key.
            this.InitializeParameterDictionary();
            this.InitializeParameters();
        }
        
        /// <summary>
        /// Copy constructor used by Clone. It builds a fresh parameter dictionary so the clone
        /// never shares Parameter objects with the source.
        /// </summary>
        private SrPowerSupplyViewModelData(SrPowerSupplyViewModelData model) : 
                base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // Create a fresh parameter dictionary before copying the model's values into it.
            this.InitializeParameterDictionary();
            // The four Has flags are not parameters, so they are set here by hand. Base Copy is
            // expected to carry over the parameter values and the enabled state.
            this.HasCurrentSelect = model.HasCurrentSelect;
            this.HasAutoDisable = model.HasAutoDisable;
            this.HasHeartBeat = model.HasHeartBeat;
            this.HasLastGasp = model.HasLastGasp;
            base.Copy(model);
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the feature has CurrentSelect.
        /// </summary>
        public bool HasCurrentSelect { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the feature has AutoDisable.
        /// </summary>
        public bool HasAutoDisable { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the feature has HeartBeat.
        /// </summary>
        public bool HasHeartBeat { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the feature has LastGasp.
        /// </summary>
        public bool HasLastGasp { get; set; }
        
        /// <summary>
        /// Gets the CurrentSelect parameter.
        /// </summary>
        /// <value>
        /// CurrentSelect data.
        /// </value>
        public Parameter<bool> CurrentSelect
        {
            // The cast assumes the entry was made as Parameter<bool> in
            // InitializeParameterDictionary. A different type there makes this throw
            // InvalidCastException.
            get
            {
                return ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuCurrentSelect]));
            }
        }
        
        /// <summary>
        /// Gets the AutoDisable parameter.
        /// </summary>
        /// <value>
        /// AutoDisable data.
        /// </value>
        public Parameter<bool> AutoDisable
        {
            // Same cast rule as CurrentSelect. The key has to match the one used in
            // InitializeParameterDictionary.
            get
            {
                return ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuAutoDisable]));
            }
        }
        
        /// <summary>
        /// Gets the HeartBeat parameter.
        /// </summary>
        /// <value>
        /// HeartBeat data.
        /// </value>
        public Parameter<bool> HeartBeat
        {
            // Same cast rule as CurrentSelect. The key has to match the one used in
            // InitializeParameterDictionary.
            get
            {
                return ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuHeartBeat]));
            }
        }
        
        /// <summary>
        /// Gets the LastGasp parameter.
        /// </summary>
        /// <value>
        /// LastGasp data.
        /// </value>
        public Parameter<bool> LastGasp
        {
            // Same cast rule as CurrentSelect. The key has to match the one used in
            // InitializeParameterDictionary.
            get
            {
                return ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuLastGasp]));
            }
        }
        
        /// <summary>
        ///     Clones this view model.
        /// </summary>
        /// <returns>
        ///     A copy of this view model.
        /// </returns>
        public override object Clone()
        {
            // Builds the clone as the base data type even when this object is a
            // SrPowerSupplyViewModel. A clone therefore has no event subscriptions.
            return new SrPowerSupplyViewModelData(this);
        }
        
        /// <summary>
        /// Returns whether the current SrPowerSupplyViewModelData is equal to <paramref name="other"/> ViewModel for everything that came from the device.
        /// </summary>
        /// <param name="other">
        /// The other SrPowerSupplyViewModelData to compare to.
        /// </param>
        /// <param name="compareEnable">
        /// When true compares the enable, otherwise doesn't compare the enable state (used for when we want to send with enable == false");
        /// </param>
        /// <param name="compareConfiguration">
        /// If true, only parameters where IsConfigurationParameter is true will be copied; otherwise all parameters from device are copied.
        /// </param>
        /// <returns>
        /// True if the view models are the same. False if they are different.
        /// </returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A null other, or one of any other view model type, is treated as not equal instead
            // of throwing.
            SrPowerSupplyViewModelData o = (other as SrPowerSupplyViewModelData);
            if ((o == null))
            {
                return false;
            }
            // The Has flags are not compared. Only the parameters and, when asked, the enable
            // state take part.
            return base.EqualsWithParams(o, compareEnable, compareConfiguration);
        }
        
        /// <summary>
        /// Copies the passed in view model's data into this view model.
        /// </summary>
        /// <param name="model">
        /// The model to use to copy from.
        /// </param>
        /// <exception cref="System.ArgumentException">Throws this exception if the comm layer gives back an invalid type.</exception>
        /// <remarks>
        /// Caution: This should only be used in the controller and not on the main thread.
        /// </remarks>
        public override void Copy(FeatureViewModel model)
        {
            // Unlike EqualsViewModelFromDevice, a wrong type here throws, because a partial copy
            // would leave mixed data.
            SrPowerSupplyViewModelData strongModel = (model as SrPowerSupplyViewModelData);
            if ((strongModel == null))
            {
                throw new System.ArgumentException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, "SrPowerSupplyViewModelData"));
            }
            else
            {
                // The Has flags are copied before base.Copy, matching the order used in the copy
                // constructor.
                this.HasCurrentSelect = strongModel.HasCurrentSelect;
                this.HasAutoDisable = strongModel.HasAutoDisable;
                this.HasHeartBeat = strongModel.HasHeartBeat;
                this.HasLastGasp = strongModel.HasLastGasp;
                base.Copy(model);
            }
            // This runs only on success, because the wrong-type branch throws first.
            this.InvokeViewModelChanged();
        }
        
        /// <summary>
        /// Initializes the Parameter dictionary with new parameters.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Each parameter starts with the value false and the same 63 and true arguments.
            // InitializeParameters then overrides the value. The keys here are the ones the
            // property getters read.
            this.Parameters = new Dictionary<string, Parameter>
            {
                {
                    Utility.FeatureSet.SrPowerSupply.SrPsuCurrentSelect,
                    new Parameter<bool>(Utility.FeatureSet.SrPowerSupply.SrPsuCurrentSelect, Strings.LocalizedMessageTwo, false, 63, true)
                },
                {
                    Utility.FeatureSet.SrPowerSupply.SrPsuAutoDisable,
                    new Parameter<bool>(Utility.FeatureSet.SrPowerSupply.SrPsuAutoDisable, Strings.LocalizedMessageOne, false, 63, true)
                },
                {
                    Utility.FeatureSet.SrPowerSupply.SrPsuHeartBeat,
                    new Parameter<bool>(Utility.FeatureSet.SrPowerSupply.SrPsuHeartBeat, Strings.LocalizedMessageThree, false, 63, true)
                },
                {
                    Utility.FeatureSet.SrPowerSupply.SrPsuLastGasp,
                    new Parameter<bool>(Utility.FeatureSet.SrPowerSupply.SrPsuLastGasp, Strings.LocalizedMessageFour, false, 63, true)
                }};
        }
        
        /// <summary>
        /// Initializes all parameters with the default values.
        /// </summary>
        private void InitializeParameters()
        {
            // The constructor defaults are the feature disabled and all four switches true, which
            // differs from the false value given when each Parameter is created.
            this._enabled = false;
            ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuCurrentSelect])).Value = true;
            ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuLastGasp])).Value = true;
            ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuHeartBeat])).Value = true;
            ((Parameter<bool>)(this.Parameters[Utility.FeatureSet.SrPowerSupply.SrPsuAutoDisable])).Value = true;
        }
    }
}
