/*
 * Defines the view model for the start fade up time feature, built on a single int parameter keyed
 * by ASTParameters.FadeTime and stored in the base Parameters dictionary, plus an AstUnit value.
 * The constructors build that dictionary first and then work through AstValue, which reads its
 * entry directly. Clone uses a private constructor that rebuilds the dictionary before base.Copy
 * brings over the source's data. Device equality requires the same type and then defers to the
 * base parameter comparison.
 */
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using FeatureGenerics;
using Utility;

namespace FeatureStartFadeUpTime
{
    /// <summary>
    /// Key used both to store the fade time parameter in Parameters and to look it up again.
    /// </summary>
    public static class ASTParameters
    {
        /// <summary>
        /// Name of the fade time parameter
        /// </summary>
        public static string FadeTime { get { return "FadeTime"; } }

    }

    public class AdjustableStartupTimeViewModelData : FeatureViewModel
    {
        public AdjustableStartupTimeViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion,featureIdExtension)
        {
            // create parameter dictionary
            InitializeParameterDictionary();
            // This must come after InitializeParameterDictionary, because AstValue reads its entry
            // from Parameters.
            AstValue.Min = 0;
            AstValue.Max = ValueTable.kz(1);
            AstValue.Value = 0;
        }

        /// <summary>
        /// Only Clone calls this, so the clone gets its own dictionary before the source's data is
        /// copied in.
        /// </summary>
        private AdjustableStartupTimeViewModelData(AdjustableStartupTimeViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // create parameter dictionary
            InitializeParameterDictionary();
            base.Copy(model);
        }

        #region Public properties

        /// <summary>
        /// Fade time parameter
        /// </summary>
        public Parameter<int> AstValue
        {
            get
            {
                // The cast matches the Parameter<int> stored in InitializeParameterDictionary.
                // Assigning to AstValue does nothing, so callers change Min, Max and Value on the
                // returned parameter.
                return ((Parameter<int>)base.Parameters[ASTParameters.FadeTime]);
            }
            set { }
        }

        /// <summary>
        /// ast unit
        /// </summary>
        public int AstUnit { get; set; }

        #endregion

        public override object Clone()
        {
            return new AdjustableStartupTimeViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            AdjustableStartupTimeViewModelData otherModel = other as AdjustableStartupTimeViewModelData;
            // A null model or any other view model type always compares unequal.
            if (otherModel == null)
            {
                return false;
            }
            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copies the data of the given model into this instance.
        /// </summary>
        /// <param name="model">The feature view model to copy from</param>
        public override void Copy(FeatureViewModel model)
        {
            // Copy base data
            base.Copy(model);
            base.InvokeViewModelChanged(false);
        }

        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();
            // The unit is fixed from AstUnit when this runs. In both constructors AstUnit still
            // holds its default 0 here, so the parameter starts in milliseconds.
            parameters.Add(ASTParameters.FadeTime, new Parameter<int>(ASTParameters.FadeTime, Strings.LocalizedLevelText, true, (ulong)ValueTable.kz(3), false) { Unit = (AstUnit == 0) ? FeatureGenericStrings.ViewModel_MilliSeconds : FeatureGenericStrings.ViewModel_Seconds });

            Parameters = parameters;
        }

    }
}
