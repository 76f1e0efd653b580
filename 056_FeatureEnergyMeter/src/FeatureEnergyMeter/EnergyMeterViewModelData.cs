/*
 * Holds the display state of an energy-meter feature: a list of readings plus a fixed set of typed
 * parameters (energy, total energy, active, apparent and loadside energy and power, and a reset
 * flag), each with a unit label. The public constructor builds the parameter dictionary and then
 * fills in ranges and zero values. Callers then pass raw sbyte unit codes to the Set…Unit methods,
 * which translate them into unit strings, and read the labels back through the Get…Unit methods.
 * Clone and Copy carry the readings and flags over to another instance, and the device comparison
 * checks only the enabled flag and the feature version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// Every typed accessor below casts an entry of the inherited Parameters dictionary, so each
    /// key used must have been added by InitializeParameterDictionary with a matching generic type,
    /// or the lookup or cast throws.
    /// </summary>
    public class EnergyMeterViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Starts as an empty list, so Values and GetValues never return null unless something
        /// assigns null through the internal setter.
        /// </summary>
        private IList<EnergyMeterValue> _values = new List<EnergyMeterValue>();
        /// <summary>
        /// The order matters: the dictionary must exist before InitializeRanges indexes into it.
        /// </summary>
        public EnergyMeterViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;
            InitializeParameterDictionary();
            InitializeRanges();
        }

        /// <summary>
        /// Used only by Clone. It builds a fresh parameter dictionary for the new instance and then
        /// hands the rest of the state to Copy; InitializeRanges is not called on this path.
        /// </summary>
        private EnergyMeterViewModelData(EnergyMeterViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            Copy(model);
        }
        /// <summary>
        /// Reassigning the list raises a change notification for Values, but adding to or removing
        /// from the current list does not.
        /// </summary>
        public IList<EnergyMeterValue> Values
        {
            get { return _values; }
            // Internal, so outside this assembly the list can only be replaced by calling Copy.
            internal set
            {
                _values = value;
                InvokePropertyChanged(nameof(Values));
            }
        }
        /// <summary>
        /// A plain flag with no notification and no effect inside this class; Copy carries it
        /// across.
        /// </summary>
        public bool AutoResetEnergy { get; set; }
        /// <summary>
        /// Each of these properties casts its dictionary entry again on every call, so a Parameter
        /// object that is fetched once and kept stays the same live instance inside the dictionary.
        /// </summary>
        public Parameter<ulong> Energy => (Parameter<ulong>)Parameters[ParameterKeys.EnergyKey];
        public Parameter<ulong> EnergyTotal => (Parameter<ulong>)Parameters[ParameterKeys.EnergyTotalKey];
        public Parameter<ulong> ActualPowerConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ActualPowerKey];
        public Parameter<ulong> ActiveEnergyResettableConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyResettableKey];
        public Parameter<ulong> ActiveEnergyConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyKey];
        public Parameter<ulong> ActivePowerConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ActivePowerKey];
        public Parameter<ulong> ApparentEnergyConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyKey];
        public Parameter<ulong> ApparentEnergyResettableConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyResettableKey];
        public Parameter<ulong> ApparentPowerConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ApparentPowerKey];
        public Parameter<ulong> ActiveEnergyLoadsideConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideKey];
        public Parameter<ulong> ActiveEnergyLoadsideResettableConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideResettableKey];
        public Parameter<ulong> ActivePowerLoadsideConsumption => (Parameter<ulong>)Parameters[ParameterKeys.ActivePowerLoadsideKey];
        public Parameter<bool> ResetEnabled => (Parameter<bool>)Parameters[ParameterKeys.ResetEnabledKey];
        /// <summary>
        /// Not stored as a parameter. InitializeRanges clears it, and Copy takes it from the
        /// source.
        /// </summary>
        public bool HasActualPowerConsumption { get; set; }

        /// <summary>
        /// Returns a new list built from Values, so a caller can change the result without touching
        /// the model's own list.
        /// </summary>
        public List<EnergyMeterValue> GetValues()
        {
            return Values.ToList();
        }

        /// <summary>
        /// Sets only the Energy parameter's label, using the same code mapping as the other energy
        /// setters (for example, a code of 2 gives kWh).
        /// </summary>
        public void SetEnergyConsumedUnit(sbyte energyConsumedUnit)
        {
            Energy.Unit = GetUnitForEnergy(energyConsumedUnit);
        }

        /// <summary>
        /// One unit code is applied to several related energy parameters at once, and which
        /// parameters receive it depends on the feature version.
        /// </summary>
        public void SetUnitForEnergy(sbyte energyConsumedUnit)
        {
            var unit = GetUnitForEnergy(energyConsumedUnit);

            // At version 3 and above the unit goes to the active, apparent and loadside energy
            // parameters; below version 3 only the single parameter in the else branch gets it.
            if (FeatureVersion >= 3)
            {
                //Activ energy
                ActiveEnergyConsumption.Unit = unit;
                //Apparent energy
                ApparentEnergyConsumption.Unit = unit;
                //LoadsideActive Energy
                ActiveEnergyLoadsideConsumption.Unit = unit;
            }
            else
            {
                //Activ energy
                ActiveEnergyResettableConsumption.Unit = unit;
            }
        }
        /// <summary>
        /// Power codes go through their own table, separate from the energy one, so the same number
        /// can yield different labels: code 3 gives kW here but MJ in the energy setters.
        /// </summary>
        public void SetUnitForPower(sbyte energyConsumedUnit)
        {
            var unit = GetUnitForPower(energyConsumedUnit);
            //Activ power 
            ActivePowerConsumption.Unit = unit;
            //Apparent power
            ApparentPowerConsumption.Unit = unit;
            //LoadsideActive power
            ActivePowerLoadsideConsumption.Unit = unit;
        }
        /// <summary>
        /// Sets only the EnergyTotal label; code 2 gives kWh, and any code outside 2 to 7 falls
        /// back to Wh.
        /// </summary>
        public void SetEnergyConsumedTotalUnit(sbyte energyConsumedUnit)
        {
            EnergyTotal.Unit = GetUnitForEnergy(energyConsumedUnit);
        }

        /// <summary>
        /// These getters return whatever label is set right now, which is the constructor default
        /// (Wh or W) until one of the setters changes it.
        /// </summary>
        public string GetEnergyConsumedUnit()
        {
            return Energy.Unit;
        }
        public string GetEnergyConsumedTotalUnit()
        {
            return EnergyTotal.Unit;
        }

        /// <summary>
        /// Same version split as SetUnitForEnergy: version 3 and above updates three resettable
        /// energy parameters, while older versions update only the single parameter in the else
        /// branch.
        /// </summary>
        public void SetUnitForEnergyResettable(sbyte energyConsumedUnit)
        {
            var unit = GetUnitForEnergy(energyConsumedUnit);

            if (FeatureVersion >= 3)
            {
                //Activ energy resettable
                ActiveEnergyResettableConsumption.Unit = unit;
                //Apparent energy resettable
                ApparentEnergyResettableConsumption.Unit = unit;
                //LoadsideActive Energy resettable
                ActiveEnergyLoadsideResettableConsumption.Unit = unit;
            }
            else
            {
                //Activ energy
                ActiveEnergyConsumption.Unit = unit;
            }
        }
        public string GetActiveEnergyResettableUnit()
        {
            return ActiveEnergyResettableConsumption.Unit;
        }
        public string GetActiveEnergyUnit()
        {
            return ActiveEnergyConsumption.Unit;
        }
        public string GetActivePowerUnit()
        {
            return ActivePowerConsumption.Unit;
        }
        public string GetApparentEnergyUnit()
        {
            return ApparentEnergyConsumption.Unit;
        }
        public string GetApparentEnergyResettableUnit()
        {
            return ApparentEnergyResettableConsumption.Unit;
        }
        public string GetApparentPowerUnit()
        {
            return ApparentPowerConsumption.Unit;
        }
        public string GetActiveEnergyLoadsideUnit()
        {
            return ActiveEnergyLoadsideConsumption.Unit;
        }
        public string GetActiveEnergyLoadsideResettableUnit()
        {
            return ActiveEnergyLoadsideResettableConsumption.Unit;
        }
        public string GetActivePowerLoadsideUnit()
        {
            return ActivePowerLoadsideConsumption.Unit;
        }

        /// <summary>
        /// The copy goes through the private constructor, which makes its own parameter dictionary
        /// and a new Values list, so list changes on the clone do not reach the source.
        /// </summary>
        public override object Clone()
        {
            return new EnergyMeterViewModelData(this);
        }
        /// <summary>
        /// Returns false for any other view model type. The result depends only on HasEnabled and
        /// FeatureVersion; the two bool arguments, the readings and the parameter values play no
        /// part in it.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is EnergyMeterViewModelData model))
                return false;
            // &= keeps the result false once any check fails, so more field checks can be chained
            // in the same way.
            var returnValue = HasEnabled == model.HasEnabled;
            returnValue &= FeatureVersion == model.FeatureVersion;

            return returnValue;
        }
        /// <summary>
        /// Rejects any model that is not an EnergyMeterViewModelData with an ArgumentException
        /// before any state is changed, so a failed call leaves this instance untouched.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            if (!(model is EnergyMeterViewModelData viewModel))
                throw new ArgumentException(Strings.ViewModel_Copy_ErrorMsg);
            // The base state is copied first, and the fields specific to this class follow.
            base.Copy(model);
            // Wraps the source's readings in a new list so the two models do not share one list
            // object, and goes through the Values setter so a change notification is raised.
            Values = new List<EnergyMeterValue>(viewModel.Values);
            HasActualPowerConsumption = viewModel.HasActualPowerConsumption;
            AutoResetEnergy = viewModel.AutoResetEnergy;
            // Raised last, so listeners see the fully copied state.
            InvokeViewModelChanged(true);
        }

        /// <summary>
        /// Sealed because the constructors call it; a virtual call from a constructor would
        /// otherwise run a subclass override before that subclass's own constructor body.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Each entry uses the same key string both as the dictionary key and as the
            // Parameter's first argument. Energy entries default to Wh and power entries to W
            // until a unit setter runs.
            var dictionary = new Dictionary<string, Parameter>
            {
                { ParameterKeys.EnergyKey, new Parameter<ulong>(ParameterKeys.EnergyKey, Strings.LocalizedText11, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.EnergyTotalKey, new Parameter<ulong>(ParameterKeys.EnergyTotalKey, Strings.LocalizedText12, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ActualPowerKey, new Parameter<ulong>(ParameterKeys.ActualPowerKey, Strings.LocalizedText7, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ActiveEnergyKey, new Parameter<ulong>(ParameterKeys.ActiveEnergyKey, Strings.LocalizedText3, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ActiveEnergyResettableKey, new Parameter<ulong>(ParameterKeys.ActiveEnergyResettableKey, Strings.LocalizedText4, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ActivePowerKey, new Parameter<ulong>(ParameterKeys.ActivePowerKey, Strings.LocalizedText6, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_Watts } },
                { ParameterKeys.ApparentEnergyKey, new Parameter<ulong>(ParameterKeys.ApparentEnergyKey, Strings.LocalizedText8, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ApparentEnergyResettableKey, new Parameter<ulong>(ParameterKeys.ApparentEnergyResettableKey, Strings.LocalizedText9, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ApparentPowerKey, new Parameter<ulong>(ParameterKeys.ApparentPowerKey, Strings.LocalizedText10, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_Watts } },
                { ParameterKeys.ActiveEnergyLoadsideKey, new Parameter<ulong>(ParameterKeys.ActiveEnergyLoadsideKey, Strings.LocalizedText1, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ActiveEnergyLoadsideResettableKey, new Parameter<ulong>(ParameterKeys.ActiveEnergyLoadsideResettableKey, Strings.LocalizedText2, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_WattsPerHour } },
                { ParameterKeys.ActivePowerLoadsideKey, new Parameter<ulong>(ParameterKeys.ActivePowerLoadsideKey, Strings.LocalizedText5, true, 4, false) { Unit = FeatureGenericStrings.ViewModel_Watts } },

                { ParameterKeys.ResetEnabledKey, new Parameter<bool>(ParameterKeys.ResetEnabledKey, Strings.LocalizedText13, true, 4, false) }
            };

            // Replaces the whole dictionary, so calling this again drops any values or units set
            // earlier.
            Parameters = dictionary;
        }
        /// <summary>
        /// Gives every ulong parameter the full range from 0 to ulong.MaxValue with a value of 0,
        /// and the reset flag false to true with a value of false. This only runs from the public
        /// constructor.
        /// </summary>
        private void InitializeRanges()
        {
            ((Parameter<ulong>)Parameters[ParameterKeys.EnergyKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.EnergyKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.EnergyKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.EnergyTotalKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.EnergyTotalKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.EnergyTotalKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ActualPowerKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActualPowerKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActualPowerKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyResettableKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyResettableKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyResettableKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ActivePowerKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActivePowerKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActivePowerKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyResettableKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyResettableKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentEnergyResettableKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentPowerKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentPowerKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ApparentPowerKey]).Max = ulong.MaxValue;

            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideKey]).Max = ulong.MaxValue;


            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideResettableKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideResettableKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActiveEnergyLoadsideResettableKey]).Max = ulong.MaxValue;


            ((Parameter<ulong>)Parameters[ParameterKeys.ActivePowerLoadsideKey]).Min = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActivePowerLoadsideKey]).Value = ulong.MinValue;
            ((Parameter<ulong>)Parameters[ParameterKeys.ActivePowerLoadsideKey]).Max = ulong.MaxValue;

            ((Parameter<bool>)Parameters[ParameterKeys.ResetEnabledKey]).Min = false;
            ((Parameter<bool>)Parameters[ParameterKeys.ResetEnabledKey]).Value = false;
            ((Parameter<bool>)Parameters[ParameterKeys.ResetEnabledKey]).Max = true;

            HasActualPowerConsumption = false;
        }

        #region private Methods
        /// <summary>
        /// Maps a raw energy unit code to a label. Only codes 2 to 7 have their own case;
        /// everything else, negatives included, lands in the default.
        /// </summary>
        private string GetUnitForEnergy(sbyte energyConsumedUnit)
        {
            // The sbyte is promoted to int before the subtraction, so even -128 becomes -130
            // without wrapping and reaches the default. For example, a code of 4 gives 4 - 2 = 2,
            // which is case 2, kcal.
            switch (energyConsumedUnit - 2)
            {
                case 0: //kWh -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_KilowattsPerHour;
                case 1: //MJ -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_Megajoule;
                case 2: //Kcal -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_Kilocalories;
                case 3: //Btu -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_BritishThermalUnits;
                case 4: // m3 (Houe) -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_CubicHours;
                case 5: // ft3 -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_CubicFeet;
                // Codes 0 and 1, and any code from 8 upward, all end up here and come back as Wh.
                default: // Wh -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_WattsPerHour;
            }
        }
        /// <summary>
        /// Same shape as GetUnitForEnergy but with the power table: code 2 gives W, code 7 gives
        /// Btu/h, and anything else gives mW.
        /// </summary>
        private string GetUnitForPower(sbyte energyConsumedUnit)
        {
            // For example, a code of 5 gives 5 - 2 = 3, which is case 3, J/h.
            switch (energyConsumedUnit - 2)
            {
                case 0: //W -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_Watts;
                case 1: //kW -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_Kilowatts;
                case 2: //MW -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_Megawatts;
                case 3: //J/h -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_JoulePerHour;
                case 4: //Kcal/h -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_KilocaloriesPerHour;
                case 5: //Btu/h -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_BritishThermalUnitsPerHour;
                default: //mW -> add 2 to get correct value
                    return FeatureGenericStrings.ViewModel_Milliwatts;
            }
        }
        #endregion
        /// <summary>
        /// The keys are fixed strings used only as lookup keys in the Parameters dictionary. Each
        /// property returns the same literal on every call, so lookups stay consistent between
        /// building the dictionary and reading from it.
        /// </summary>
        private static class ParameterKeys
        {
            public static string EnergyTotalKey => "4f32ddfc-6ba0-42f6-9108-2ed4ccfe6855";
            public static string EnergyKey => "2337ddfc-1234-42f6-9108-2ed4ccfe8376";
            public static string ActualPowerKey => "70773007-7577-402c-af9b-75fd61937824";
            public static string ActiveEnergyKey => "49799013-5055-4879-9153-3d0884039037";
            public static string ActiveEnergyResettableKey => "69439010-5664-3874-3159-5d9074113052";
            public static string ResetEnabledKey => "70993012-6810-9897-3150-1d5034019061";
            public static string ActivePowerKey => "70994412-6810-1197-5159-7d2474019087";
            public static string ApparentEnergyKey => "70994512-3333-9197-2229-7d2474019089";
            public static string ApparentEnergyResettableKey => "73491006-5641-1239-4847-9877312781098";
            public static string ApparentPowerKey => "07323412-5421-1297-5159-7d2798019123";
            public static string ActiveEnergyLoadsideKey => "71263019-7541-0937-2389-9165447110321";
            public static string ActiveEnergyLoadsideResettableKey => "72323019-2141-1637-7839-9735447110347";
            public static string ActivePowerLoadsideKey => "70734812-6810-1197-5159-7918902919635";
        }
    }
}
