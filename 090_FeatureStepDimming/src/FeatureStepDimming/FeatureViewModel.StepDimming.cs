using System;
using System.Linq;
using System.Collections.Generic;

using Utility;
using FeatureGenerics.ViewModel;

namespace FeatureStepDimming
{
    /// <summary>
    ///  <see cref="StepDimmingViewModelData">ViewModel</see> for feature StepDimming.
    /// </summary>
    public sealed partial class StepDimmingViewModel : StepDimmingViewModelData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:FeatureStepDimming.StepDimmingViewModel"/> class.
        /// </summary>
        /// <param name="featureId">Feature id.</param>
        /// <param name="readableName">Readable name.</param>
        /// <param name="featureVersion">Feature version.</param>
        public StepDimmingViewModel( string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null )
            : base( featureId, readableName, featureVersion, featureIdExtension )
        {
            // Subscribed here and re-subscribed in Copy, so handlers are attached once after
            // construction and after each copy.
            SubscribeEvents();
        }

        /// <summary>
        /// Copy the specified model.
        /// </summary>
        /// <param name="model">Model.</param>
        public override void Copy( FeatureViewModel model )
        {
            // Events are detached while base.Copy overwrites the values, then the single
            // InvokeViewModelChanged below reports the whole copy.
            UnsubscribeEvents();
            base.Copy( model );
            SubscribeEvents();
            InvokeViewModelChanged( true );
        }
    }

    /// <summary>
    /// Feature view model StepDimming.
    /// </summary>
    public class StepDimmingViewModelData : FeatureViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StepDimmingViewModelData"/> class.
        /// </summary>
        /// <param name="featureId">Feature id.</param>
        /// <param name="readableName">Readable name.</param>
        /// <param name="featureVersion">Feature version.</param>
        public StepDimmingViewModelData( string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null )
            : base( featureId, readableName, featureVersion, featureIdExtension )
        {
            // The parameter dictionary must exist before the defaults, because
            // InitializeDefaultSettings indexes into it.
            InitializeParameterDictionary();
            InitializeDefaultSettings();
        }

        /// <summary>
        /// Private. Copies the StepDimming ViewModel
        /// </summary>
        /// <param name="model">Instance being copied</param>
        private StepDimmingViewModelData( StepDimmingViewModelData model ) : base( model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension )
        {
            // The copy constructor builds fresh parameters and then takes the source's values,
            // leaving the defaults unset so they cannot hide copied values.
            InitializeParameterDictionary();
            base.Copy( model );
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Mode. 
        /// </summary>
        public Parameter<byte> Mode
        {
            get
            {
                // The cast throws if the entry for this key is not a Parameter<byte>; all four
                // entries are created as that type.
                return (Parameter<byte>) Parameters[FeatureSet.StepDimming.Mode];
            }
        }

        /// <summary>
        /// BiLevelActiveDimLevel. 
        /// </summary>
        public Parameter<byte> BiLevelActiveDimLevel
        {
            get
            {
                return (Parameter<byte>) Parameters[FeatureSet.StepDimming.BiLevelActiveDimLevel];
            }
        }

        /// <summary>
        /// TriLevelLine1ActiveDimLevel. 
        /// </summary>
        public Parameter<byte> TriLevelLine1ActiveDimLevel
        {
            get
            {
                return (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel];
            }
        }

        /// <summary>
        /// TriLevelLine2ActiveDimLevel. 
        /// </summary>
        public Parameter<byte> TriLevelLine2ActiveDimLevel
        {
            get
            {
                return (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel];
            }
        }

        #endregion

        #region Copy

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public override object Clone()
        {
            // Clone goes through the private constructor, so the clone has its own parameter
            // objects instead of sharing them with this instance.
            return new StepDimmingViewModelData( this );
        }

        /// <summary>
        /// Returns true if the view model from the device is equal to the current one
        /// </summary>
        /// <remarks>
        /// The object is compared to see if any of the values are different
        /// </remarks>
    /// <param name="other">Other.</param>
    /// <param name="compareEnable">Compare enable.</param>
    public override bool EqualsViewModelFromDevice( FeatureViewModel other, bool compareEnable, bool compareConfiguration )
    {
        StepDimmingViewModelData model = other as StepDimmingViewModelData;

        // Null and view models of any other type both give false here.
        if ( model == null )
        {
            // If our other is null we are obviously not equal
            return false;
        }
        else
        {
            // Version and HasEnabled are always compared; FeatureEnabled counts only when
            // compareEnable is set.
            bool isEqual = ( FeatureVersion == model.FeatureVersion );
            isEqual &= HasEnabled == model.HasEnabled;
            if ( compareEnable )
            {
                isEqual &= FeatureEnabled == model.FeatureEnabled;
            }

            // The parameter values are compared last, and any earlier mismatch keeps the result
            // false.
            isEqual &= this.EqualsWithParams( model, compareEnable, compareConfiguration );
            return isEqual;
        }

    }
        /// <summary>
        /// Copy the specified model.
        /// </summary>
        /// <param name="model">Model.</param>
        public override void Copy( FeatureViewModel model )
        {
            var other = model as StepDimmingViewModelData;
            // Copy takes only a StepDimmingViewModelData; null or any other type throws before
            // anything is changed.
            if ( other == null )
            {
                throw new ArgumentException( Strings.Model_cannot_be_null );
            }
            base.Copy( model );
            InvokeViewModelChanged( true );
        }

        /// <summary>
        /// Initializes the parameter dictionary.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Initialize parameter dictionary
            Parameters = new Dictionary<string, Parameter>
            { 
                { FeatureSet.StepDimming.Mode, new Parameter<byte>( FeatureSet.StepDimming.Mode, Strings.pb, true, (UInt64) ParameterAccessRight.OemAccess, false /* address */) },
                { FeatureSet.StepDimming.BiLevelActiveDimLevel, new Parameter<byte>( FeatureSet.StepDimming.BiLevelActiveDimLevel, Strings.pa, true, (UInt64) ParameterAccessRight.OemAccess, false /* address */) },
                { FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, new Parameter<byte>( FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, Strings.pc, true, (UInt64) ParameterAccessRight.OemAccess, false /* address */) },
                { FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, new Parameter<byte>( FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, Strings.pd, true, (UInt64) ParameterAccessRight.OemAccess, false /* address */) },
            };
        }

        /// <summary>
        /// Sets the editor's starting state: the feature on, Mode limited to 0 or 1, and each dim
        /// level limited to 1 through 100 with a start of 30.
        /// </summary>
        private void InitializeDefaultSettings()
        {
            // Enable feature
            _enabled = true;

            // Apply initial values (and eventual limits) to the indivual parameters
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.Mode] ).Max = 1;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.Mode] ).Min = 0;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.Mode] ).Value = 0;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.BiLevelActiveDimLevel] ).Max = 100;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.BiLevelActiveDimLevel] ).Min = 1;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.BiLevelActiveDimLevel] ).Value = 30;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel] ).Max = 100;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel] ).Min = 1;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel] ).Value = 30;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel] ).Max = 100;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel] ).Min = 1;
            ( (Parameter<byte>) Parameters[FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel] ).Value = 30;
        }
        #endregion
    }
}
