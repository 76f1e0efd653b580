using System;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using FeatureSet = Utility.FeatureSet;

namespace FeatureDiagnostics.DiiA
{
    /// <summary>
    /// Class-definition for DiiADiagnosticsLuminaireMaintenanceViewModelData.
    /// 
    /// @represents FeatureData
    /// @staticdata 
    /// </summary>
    public class DiiADiagnosticsLuminaireMaintenanceViewModelData : FeatureViewModel
    {
        #region Constants

        private const int RATED_MEDIAN_USEFUL_LIFE_OF_LUMINAIRE_MULTIPLY_FACTOR = 1000;
        private const int RATED_MEDIAN_USEFUL_LIGHT_SOURCE_STARTS_MULTIPLY_FACTOR = 100;
        #endregion

        #region Properties

        public int RatedMedianUsefulLifeOfLuminaireMultiplyFactor
        {
            get
            {
                return RATED_MEDIAN_USEFUL_LIFE_OF_LUMINAIRE_MULTIPLY_FACTOR;
            }
        }

        public int RatedMedianUsefulLightSourceStartsMultiplyFactor
        {
            get
            {
                return RATED_MEDIAN_USEFUL_LIGHT_SOURCE_STARTS_MULTIPLY_FACTOR;
            }
        }

        /// <summary>
        /// This parameter defines a default value of the fittings useful life (reference average lifetime of the luminaire), measured in thousands. It defines the L80 value for a well-maintained luminaire operating during 12 hours a day at rated voltage and at an ambient air temperature of 25 8c or any other value chosen by the manufacturer and declared in the product documentation.
        /// </summary>
        public Parameter<byte> RatedMedianUsefulLifeOfLuminaire
        {
            get
            {
                return ((Parameter<byte>)this.Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire]);
            }
        }

        /// <summary>
        /// This parameter defines a default value of a maximum controlgear internal reference temperature. This is the maximum temperature measured at the internal reference point of the controlgear t claimed by the manufacturer under normal operating conditions at the operating voltage and on a nonflammable test surface (e.g. metal plate) in an ambient air temperature of 25 ï¿½C or any other value chosen by the manufacturer and declared in the product documentation.
        /// </summary>
        public Parameter<short> InternalControlGearReferenceTemperature
        {
            get
            {
                return ((Parameter<short>)this.Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature]);
            }
        }

        /// <summary>
        /// This parameter defines a default value of the fittings useful light source starts (the number of light source starts before failure of the light source system measured in hundreds). It defines the L80 value for a well-maintained luminaire operating for 12 hours per start at rated voltage and at an ambient air temperature of 25 ï¿½C or any other value chosen by the manufacturer and declared in the product documentation.
        /// </summary>
        public Parameter<ushort> RatedMedianUsefulLightSourceStarts
        {
            get
            {
                return ((Parameter<ushort>)this.Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts]);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new DiiADiagnosticsLuminaireMaintenance feature-viewmodel.
        /// </summary>
        /// <param name="featureId">Id of the feature.</param>
        /// <param name="readableName">Readable name of the feature.</param>
        /// <param name="featureVersion">Current version of the feature.</param>
        /// <param name = "featureIdExtension">The feature ID extension of the feature.</param>
        protected DiiADiagnosticsLuminaireMaintenanceViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;
        
            InitializeParameterDictionary();

            /*
             * The following line will initialize the parameters with default values.
             */
            InitializeDefaults();
        }

        /// <summary>
        /// Constructs a new DiiADiagnosticsLuminaireMaintenance feature-viewmodel based on the argument model.
        /// </summary>
        /// <param name="model">Model off the feature-viewmodel.</param>
        private DiiADiagnosticsLuminaireMaintenanceViewModelData(DiiADiagnosticsLuminaireMaintenanceViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();

            base.Copy(model);
        }
        #endregion

        #region Public operations

        /// <summary>
        /// Clones the current instance.
        /// </summary>
        public override object Clone()
        {
            return new DiiADiagnosticsLuminaireMaintenanceViewModelData(this);
        }

        /// <summary>
        /// Copies the specified model to this instance.
        /// </summary>
        /// <param name="model">Viewmodel to copy.</param>
        public override void Copy(FeatureViewModel model)
        {
            DiiADiagnosticsLuminaireMaintenanceViewModelData data = model as DiiADiagnosticsLuminaireMaintenanceViewModelData;
            if (data == null)
            {
                throw new ArgumentException("Data type missmatch.");
            }

            base.Copy(model);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// This method will compare two instances of the DiiADiagnosticsLuminaireMaintenanceViewModelData
        /// to determine if they are equal returning true if they are equal other
        /// false is returned.
        /// </summary>
        /// <param name="other">Object that we need to check equal status with.</param>
        /// <param name="compareEnable">Set to true to also compare Enabled parameter.</param>
        /// <param name="compareConfiguration">Set to true to also compare all configuration parameters.</param>
        /// <returns>True if equal, otherwise false.</returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherModel = other as DiiADiagnosticsLuminaireMaintenanceViewModelData;
            if (otherModel == null)
            {
                return false;
            }
                
            return EqualsWithParams(otherModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Initializes the parameters dictionary.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();
            parameters.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire, new Parameter<byte>(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire, Strings.LocalizedText03, true, (1U << 6), false) {Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Hours});
            parameters.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature, new Parameter<short>(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature, Strings.LocalizedText02, true, (1U << 6), false) {Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Degrees});
            parameters.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts, new Parameter<ushort>(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts, Strings.LocalizedText04, true, (1U << 6), false));
            Parameters = parameters;
        }
        
        /// <summary>
        /// Initializes all default values, max and min values etc.
        /// </summary>
        public void InitializeDefaults()
        {
            ((Parameter<byte>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire]).Min = 0;
            ((Parameter<byte>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire]).Max = 88;
            ((Parameter<byte>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire]).Value = 88;
            ((Parameter<short>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature]).Min = -129;
            ((Parameter<short>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature]).Max = -128;
            ((Parameter<short>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature]).Value = -128;
            ((Parameter<ushort>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts]).Min = 0;
            ((Parameter<ushort>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts]).Max = 64;
            ((Parameter<ushort>)Parameters[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts]).Value = 64;
        }
        #endregion
    }
}
