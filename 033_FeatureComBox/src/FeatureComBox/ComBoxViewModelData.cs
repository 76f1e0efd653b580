/*
 * Defines the ComBox feature's view model as ten integer parameters held in a keyed dictionary,
 * plus a static table of switching choices. Both constructors build the dictionary first, because
 * every parameter property reads from it. The main constructor then applies ranges and defaults,
 * while the copy constructor takes the state of another instance instead. Validation and
 * correction are handed to ComBoxModelValidator through delegates set in each constructor. The
 * Switching range is derived from the keys of ComBoxViewModelDefaults.SwitchingOptions, so that
 * table and the Switching limits stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using static FeatureGenerics.Validator.ViewModelValidator;

namespace FeatureComBox
{
    public class ComBoxViewModelData : FeatureViewModel
    {
        #region FeatureGeneric parameters keys

        /// <summary>
        /// Dictionary keys, also used as each parameter's name; the properties below and
        /// InitializeParameterDictionary must use the same key for each entry.
        /// </summary>
        private static class ParameterNames
        {
            public static string IntelligentLuminaireKey => "IntelligentLuminaire";
            public static string SwitchingKey => "Switching";
            public static string PhotocellOnLevelKey => "PhotocellOnLevel";
            public static string PhotocellOffLevelKey => "PhotocellOffLevel";
            public static string LampLifeTimeKey => "LampLifeTime";
            public static string DimmingInterfaceKey => "DimmingInterface";
            public static string NumberOfDriversKey => "NumberOfDrivers";
            public static string NumberOfLampsKey => "NumberOfLamps";
            public static string LampTechnologyKey => "LampTechnology";
            public static string LuxLumGainKey => "LuxLumGain";
        }

        #endregion

        /// <summary>
        /// Order matters: UpdateParameterLimit sets limits through the parameter properties, which
        /// index the dictionary, so it must run after InitializeParameterDictionary.
        /// </summary>
        public ComBoxViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.InitializeParameterDictionary();
            this.UpdateParameterLimit();
            this.HasEnabled = false;
            this.ValidateModelDelegate = ComBoxModelValidator.ValidateModel;
            this.CorrectModelDelegate = ComBoxModelValidator.Validate;
        }

        // Copy constructor
        public ComBoxViewModelData(ComBoxViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // UpdateParameterLimit is not called here, so ranges and values come only from what
            // base.Copy takes over from the source. Calling base.Copy rather than the override
            // also means no InvokeViewModelChanged is raised during construction.
            this.ValidateModelDelegate = ComBoxModelValidator.ValidateModel;
            this.CorrectModelDelegate = ComBoxModelValidator.Validate;
            this.InitializeParameterDictionary();
            base.Copy(model);
        }

        #region Parameter properties

        /// <summary>
        /// Intelligent Luminaire
        /// </summary>
        public Parameter<int> IntelligentLuminaire => (Parameter<int>)this.Parameters[ParameterNames.IntelligentLuminaireKey];
        /// <summary>
        /// Each property looks up its key and casts the entry to Parameter&lt;int&gt;, so it fails
        /// if read before the dictionary is built or if an entry of another type is stored under
        /// the key.
        /// </summary>
        public Parameter<int> Switching => (Parameter<int>)this.Parameters[ParameterNames.SwitchingKey];
        
        public Parameter<int> PhotocellOnLevel => (Parameter<int>)this.Parameters[ParameterNames.PhotocellOnLevelKey];
        public Parameter<int> PhotocellOffLevel => (Parameter<int>)this.Parameters[ParameterNames.PhotocellOffLevelKey];
        public Parameter<int> LampLifeTime => (Parameter<int>)this.Parameters[ParameterNames.LampLifeTimeKey];
        public Parameter<int> DimmingInterface => (Parameter<int>)this.Parameters[ParameterNames.DimmingInterfaceKey];
        public Parameter<int> NumberOfDrivers => (Parameter<int>)this.Parameters[ParameterNames.NumberOfDriversKey];
        public Parameter<int> NumberOfLamps => (Parameter<int>)this.Parameters[ParameterNames.NumberOfLampsKey];
        public Parameter<int> LampTechnology => (Parameter<int>)this.Parameters[ParameterNames.LampTechnologyKey];
        public Parameter<int> LuxLumGain => (Parameter<int>)this.Parameters[ParameterNames.LuxLumGainKey];

        #endregion

        #region FeatureViewModel

        /// <summary>
        /// Goes through the copy constructor, so the clone starts from a newly built parameter
        /// dictionary and the same validator delegates before base.Copy fills it.
        /// </summary>
        public override object Clone()
        {
            return new ComBoxViewModelData(this);
        }

        /// <summary>
        /// Unlike the copy constructor, copying into an existing instance raises a change
        /// notification once base.Copy has finished.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            this.InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Only another ComBoxViewModelData can match; null or any other view model type returns
        /// false before the parameter comparison in EqualsWithParams runs.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var comBoxModel = other as ComBoxViewModelData;
            if (comBoxModel == null)
            {
                return false;
            }

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        #endregion

        /// <summary>
        /// Sealed because both constructors call it, and an override in a derived class would run
        /// before that class's constructor. Each call replaces the whole dictionary with new
        /// parameter objects; the photocell levels carry a lux unit and lamp lifetime an hours
        /// unit.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            var d = new Dictionary<string, Parameter>
            {
                { ParameterNames.IntelligentLuminaireKey, new Parameter<int>(ParameterNames.IntelligentLuminaireKey, Strings.IntelligentLuminaireLabel, true, 19, false) },
                { ParameterNames.SwitchingKey, new Parameter<int>(ParameterNames.SwitchingKey, Strings.SwitchingLabel, true, 19, false) },
                { ParameterNames.PhotocellOnLevelKey, new Parameter<int>(ParameterNames.PhotocellOnLevelKey, Strings.PhotocellOnLevelLabel, true, 19, false) { Unit = FeatureGenericStrings.ViewModel_Lux } },
                { ParameterNames.PhotocellOffLevelKey, new Parameter<int>(ParameterNames.PhotocellOffLevelKey, Strings.PhotocellOffLevelLabel, true, 19, false) { Unit = FeatureGenericStrings.ViewModel_Lux } },
                { ParameterNames.LampLifeTimeKey, new Parameter<int>(ParameterNames.LampLifeTimeKey, Strings.LampLifeTimeLabel, true, 19, false) { Unit = FeatureGenericStrings.ViewModel_Hours } },
                { ParameterNames.DimmingInterfaceKey, new Parameter<int>(ParameterNames.DimmingInterfaceKey, Strings.DimmingInterfaceLabel, true, 19, false) },
                { ParameterNames.NumberOfDriversKey, new Parameter<int>(ParameterNames.NumberOfDriversKey, Strings.NumberOfDriversLabel, true, 19, false) },
                { ParameterNames.NumberOfLampsKey, new Parameter<int>(ParameterNames.NumberOfLampsKey, Strings.NumberOfLampsLabel, true, 19, false) },
                { ParameterNames.LampTechnologyKey, new Parameter<int>(ParameterNames.LampTechnologyKey, Strings.LampTechnologyLabel, true, 19, false) },
                { ParameterNames.LuxLumGainKey, new Parameter<int>(ParameterNames.LuxLumGainKey, Strings.LuxLumGainLabel, true, 19, false) },
            };

            this.Parameters = d;
        }

        /// <summary>
        /// Sets each parameter's range and default value; only the main constructor calls it.
        /// </summary>
        private void UpdateParameterLimit()
        {
            IntelligentLuminaire.Min = 0;
            IntelligentLuminaire.Max = 1;
            IntelligentLuminaire.Value = 0;

            #region Switching
            // Limits follow the option keys 0, 1 and 3: Min is 0, Max is 3, and the default is the
            // first key enumerated, 0. Adding or removing a key shifts these limits.
            Switching.Min = ComBoxViewModelDefaults.SwitchingOptions.Keys.Min();
            Switching.Max = ComBoxViewModelDefaults.SwitchingOptions.Keys.Max();
            Switching.Value = ComBoxViewModelDefaults.SwitchingOptions.Keys.First();
            #endregion

            #region PhotocellOnLevel
            PhotocellOnLevel.Min = 0;
            PhotocellOnLevel.Max = 30;
            // Default is the bottom of the 0 to 30 range set above.
            PhotocellOnLevel.Value = 0;
            #endregion

            #region PhotocellOffLevel
            PhotocellOffLevel.Min = 0;
            PhotocellOffLevel.Max = 30;
            // Default is the bottom of the 0 to 30 range set above.
            PhotocellOffLevel.Value = 0;
            #endregion

            #region LampLifeTime
            LampLifeTime.Min = 0;
            LampLifeTime.Max = 33;
            LampLifeTime.Value = 0;
            #endregion

            #region DimmingInterface
            DimmingInterface.Min = 0;
            DimmingInterface.Max = 3;
            DimmingInterface.Value = 0;
            #endregion

            #region NoDrivers
            // Drivers and lamps start at 1, unlike the other parameters, so zero is outside their
            // range.
            NumberOfDrivers.Min = 1; 
            NumberOfDrivers.Max = 30;
            NumberOfDrivers.Value = 1;
            #endregion

            #region NumberOfLamps
            NumberOfLamps.Min = 1;
            NumberOfLamps.Max = 30;
            NumberOfLamps.Value = 1;
            #endregion

            #region LampTechnology
            LampTechnology.Min = 0;
            LampTechnology.Max = 30;
            LampTechnology.Value = 0;
            #endregion

            #region LuxLumGain
            LuxLumGain.Min = 0;
            LuxLumGain.Max = 19;
            // Default is the bottom of the 0 to 19 range set above.
            LuxLumGain.Value = 0;
            #endregion
        }
    }

    public static class ComBoxViewModelDefaults
    {
        /// <summary>
        /// Maps each switching value to its display text; ComBoxViewModelData derives the Switching
        /// limits and default from these keys.
        /// </summary>
        public static Dictionary<int, string> SwitchingOptions { get; } = new Dictionary<int, string>
        {
            { 0, "Switching Ceiling" },
            { 1, "Switching Workplane" },
            { 3, "50/50" },
        };
    }
}
