/*
 * Defines the MultiConfigMode view model as eleven byte parameters held in the base class's
 * Parameters dictionary: the current configuration mode, one entry per mode name, and the default
 * mode. MultiConfigModeViewModelData builds that dictionary and sets its value limits. It also
 * attaches MultiConfigModeModelValidator's validate and correct delegates. The typed properties
 * only look entries up by key and cast them, so every entry must exist and be a Parameter<byte>.
 * MultiConfigModeViewModel adds event subscription and wraps Copy so that the subscribed handlers
 * are detached while values are overwritten.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using Utility;
using FeatureGenerics;
using FeatureGenerics.Validator;
using System;

namespace FeatureMultiConfigMode
{
    /// <summary>
    /// Instances returned by GetViewModel are of this type; SubscribeEvents runs only after the
    /// base constructor has built and limited the parameters.
    /// </summary>
    public sealed class MultiConfigModeViewModel : MultiConfigModeViewModelData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MultiConfigModeViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Handlers attached by SubscribeEvents are off while base.Copy runs, including the
            // InvokeViewModelChanged(true) raised inside it; after they are reattached, a second
            // InvokeViewModelChanged(true) reports the new values.
            UnsubscribeEvents();

            // This resolves to MultiConfigModeViewModelData.Copy, which throws ArgumentException
            // for a model of another type; in that case the exception leaves this method before
            // SubscribeEvents runs again.
            base.Copy(model);

            SubscribeEvents();

            InvokeViewModelChanged(true);
        }
    }

    /// <summary>
    /// Holds the parameter layout, limits and validation hooks shared by the sealed view model and
    /// by clones.
    /// </summary>
    public class MultiConfigModeViewModelData : FeatureViewModel
    {
        #region Properties

        /// <summary>
        /// Each getter indexes Parameters by its FeatureSet key and casts the entry to
        /// Parameter&lt;byte&gt;. It throws KeyNotFoundException if the key is missing and
        /// InvalidCastException if the entry has another type.
        /// </summary>
        public Parameter<byte> ConfigurationMode
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.ConfigurationMode]; }
        }

        public Parameter<byte> OneOf207
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf207]; }
        }

        public Parameter<byte> TwoOf207
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.TwoOf207]; }
        }

        public Parameter<byte> ThreeOf207
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.ThreeOf207]; }
        }

        public Parameter<byte> FourOf207
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.FourOf207]; }
        }

        public Parameter<byte> OneOf209TC
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf209TC]; }
        }

        public Parameter<byte> TwoOf209TC
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.TwoOf209TC]; }
        }

        public Parameter<byte> OneOf209RGBWAF
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf209RGBWAF]; }
        }

        public Parameter<byte> OneOf209RGBWAFPlusXY
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY]; }
        }

        public Parameter<byte> OneOf207PlusOneOf209TC
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC]; }
        }

        /// <summary>
        /// MultiConfigModeViewModelInitializer writes the device's default mode into
        /// ConfigurationMode, not into this parameter.
        /// </summary>
        public Parameter<byte> DefaultConfigurationMode
        {
            get { return (Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.DefaultConfigurationMode]; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiConfigModeViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = true;

            // Order matters here: the dictionary must exist before SetupViewModelConstrains
            // indexes into it. That step limits ConfigurationMode to the range
            // MultiConfigModeMode.OneOf207 through MultiConfigModeMode.OneOf207PlusOneOf209TC, and
            // gives each of the other ten parameters only that upper bound.
            InitializeParameterDictionary();

            // Both delegates are static methods of MultiConfigModeModelValidator, so every
            // instance shares the same validation and correction logic.
            ValidateModelDelegate = MultiConfigModeModelValidator.ValidateModel;

            CorrectModelDelegate = MultiConfigModeModelValidator.CorrectModel;

            SetupViewModelConstrains();
        }

        /// <summary>
        /// Called only from Clone. It builds a fresh dictionary, so the clone gets its own
        /// Parameter objects, and then fills them from model through FeatureViewModel.Copy.
        /// </summary>
        private MultiConfigModeViewModelData(MultiConfigModeViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = MultiConfigModeModelValidator.ValidateModel;

            InitializeParameterDictionary();

            CorrectModelDelegate = MultiConfigModeModelValidator.CorrectModel;

            // Calling base.Copy directly skips this class's Copy override, so neither its type
            // check nor its InvokeViewModelChanged(true) runs while the clone is built.
            base.Copy(model);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The clone's runtime type is MultiConfigModeViewModelData even when this instance is a
        /// MultiConfigModeViewModel, because MultiConfigModeViewModel does not override Clone.
        /// </summary>
        public override object Clone()
        {
            return new MultiConfigModeViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // A null model, or any FeatureViewModel not derived from MultiConfigModeViewModelData,
            // is rejected before any value is copied.
            var m = model as MultiConfigModeViewModelData;

            if (m == null)
            {
                throw new ArgumentException("Invalid parameter");
            }

            base.Copy(model);

            InvokeViewModelChanged(true);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A null or differently typed model compares as not equal instead of throwing;
            // otherwise both flags pass unchanged to EqualsWithParams.
            var m = other as MultiConfigModeViewModelData;

            if (m == null)
            {
                return false;
            }

            return base.EqualsWithParams(m, compareEnable, compareConfiguration);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Sealed, so the virtual call from both constructors cannot reach a further override. It
        /// replaces Parameters outright and discards whatever dictionary was there before.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Eleven entries, all Parameter<byte>, which the getters' casts depend on. As the
            // second argument, ConfigurationMode gets FeatureGenerics.Irep.Strings.oj, the nine
            // mode entries share FeatureGenerics.Irep.Strings.ok, and DefaultConfigurationMode
            // gets a literal name.
            Parameters = new Dictionary<string, Parameter>
            {
                {FeatureSet.MultiConfigMode.ConfigurationMode, new Parameter<byte>(FeatureSet.MultiConfigMode.ConfigurationMode, FeatureGenerics.Irep.Strings.oj, true, 0, false)},
                {FeatureSet.MultiConfigMode.OneOf207, new Parameter<byte>(FeatureSet.MultiConfigMode.OneOf207, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.TwoOf207, new Parameter<byte>(FeatureSet.MultiConfigMode.TwoOf207, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.ThreeOf207, new Parameter<byte>(FeatureSet.MultiConfigMode.ThreeOf207, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.FourOf207, new Parameter<byte>(FeatureSet.MultiConfigMode.FourOf207, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.OneOf209TC, new Parameter<byte>(FeatureSet.MultiConfigMode.OneOf209TC, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.TwoOf209TC, new Parameter<byte>(FeatureSet.MultiConfigMode.TwoOf209TC, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.OneOf209RGBWAF, new Parameter<byte>(FeatureSet.MultiConfigMode.OneOf209RGBWAF, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY, new Parameter<byte>(FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC, new Parameter<byte>(FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC, FeatureGenerics.Irep.Strings.ok, true, 0, false)},
                {FeatureSet.MultiConfigMode.DefaultConfigurationMode, new Parameter<byte>(FeatureSet.MultiConfigMode.DefaultConfigurationMode, "DefaultConfigurationMode", true, 0, false)}
            };
        }

        /// <summary>
        /// Setup parameters constraints after initialization of the device
        /// </summary>
        private void SetupViewModelConstrains()
        {
            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.ConfigurationMode]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;
            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.ConfigurationMode]).Min = (byte)MultiConfigModeMode.OneOf207;

            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf207]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;
            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.TwoOf207]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;
            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.ThreeOf207]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;

            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.FourOf207]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;

            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf209TC]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;
            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.TwoOf209TC]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;

            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf209RGBWAF]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;
            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf209RGBWAFPlusXY]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;

            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.OneOf207PlusOneOf209TC]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;

            ((Parameter<byte>)Parameters[FeatureSet.MultiConfigMode.DefaultConfigurationMode]).Max = (byte)MultiConfigModeMode.OneOf207PlusOneOf209TC;
        }

        #endregion
    }
}
