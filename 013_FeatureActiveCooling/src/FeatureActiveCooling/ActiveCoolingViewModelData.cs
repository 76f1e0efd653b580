using System;
using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using Utility;

namespace FeatureActiveCooling
{
    public class ActiveCoolingViewModelData : FeatureViewModel
    {
        public const int MIN_TEMP = 0;
        public const int MAX_TEMP = 150;
        public const int MAX_DIMLEVEL = 100;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveCoolingViewModelData"/> class.
        /// </summary>
        /// <param name="featureId">The feature identifier.</param>
        /// <param name="readableName">Name of the readable.</param>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureIdExtension">The feature id extension.</param>
        public ActiveCoolingViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The delegates are set before any values are assigned, so validation and correction
            // already apply to the defaults.
            HasEnabled = ConstantTable.nb(0) != 0;

            TempSchedule = new ActiveCoolingTempSchedule();

            base.ValidateModelDelegate = FanScheduleLogic.ValidateFanLevels;
            base.CorrectModelDelegate = FanScheduleLogic.ApplyIfValid;
            // The dictionary must exist before Initialize and InitMinMaxDefaults, which both index
            // into it. The limits are set last so they are computed from the default values.
            InitializeParameterDictionary();
            Initialize();
            InitMinMaxDefaults(ConstantTable.nb(0) != 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveCoolingViewModelData"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        private ActiveCoolingViewModelData(ActiveCoolingViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            TempSchedule = new ActiveCoolingTempSchedule();

            base.ValidateModelDelegate = FanScheduleLogic.ValidateFanLevels;
            base.CorrectModelDelegate = FanScheduleLogic.ApplyIfValid;

            InitializeParameterDictionary();
            // base.Copy is called here rather than the override, so no change event is raised
            // while the clone is being built. TempSchedule is then derived from the copied values.
            base.Copy(model);
            CalculateTempvalues();
        }

        /// <summary>
        /// Gets the schedule.
        /// </summary>
        /// <value>
        /// The schedule.
        /// </value>
        public ActiveCoolingSchedule Schedule { get { return (ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule]; } }

        /// <summary>
        /// Gets the beta value.
        /// </summary>
        /// <value>
        /// The beta value.
        /// </value>
        public Parameter<int> BetaValue { get { return (Parameter<int>)Parameters[ActiveCoolingParameters.Betavalue]; } }

        /// <summary>
        /// Gets the resistance value.
        /// </summary>
        /// <value>
        /// The resistance value.
        /// </value>
        public Parameter<int> ResistanceValue { get { return (Parameter<int>)Parameters[ActiveCoolingParameters.Resistancevalue]; } }

        /// <summary>
        /// Gets or sets the temp schedule.
        /// </summary>
        /// <value>
        /// The temp schedule.
        /// </value>
        public ActiveCoolingTempSchedule TempSchedule { get; set; }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            // The private copy constructor builds a new parameter dictionary and a new
            // TempSchedule before copying, so the clone shares no parameter objects with this
            // instance.
            return new ActiveCoolingViewModelData(this);
        }

        /// <summary>
        /// Checks the view model elements are equal from device.
        /// </summary>
        /// <param name="other">The another view model.</param>
        /// <param name="compareEnable">if set to <c>true</c> [compare enable].</param>
        /// <param name="compareConfiguration">if set to <c>true</c> [compare configuration].</param>
        /// <returns></returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherOne = other as ActiveCoolingViewModelData;

            // A view model of another type is never treated as equal. Comparison of parameters
            // happens only between two active cooling models.
            if (otherOne == null)
            {
                return ConstantTable.nb(0) != 0;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copies the feature view model.
        /// </summary>
        /// <param name="model">The model.</param>
        public override void Copy(FeatureViewModel model)
        {
            var another = model as ActiveCoolingViewModelData;

            if (another == null)
            {
                // Only another ActiveCoolingViewModelData can be copied. Any other view model type
                // throws, and nothing is changed.
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, "ActiveCooling"));
            }

            base.Copy(another);
            // Copy replaces the stored resistances and the beta and resistance values, so the
            // derived temperatures are recomputed here before listeners are notified. Otherwise
            // TempSchedule would show the previous model's values.
            CalculateTempvalues();
            InvokeViewModelChanged(ConstantTable.nb(0) != 0);
        }

        /// <summary>
        /// Initializes the parameters array with default values.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Each call creates new parameter objects and drops any values held before, so callers
            // copy values in only after this runs.
            Parameters = new Dictionary<string, Parameter>
            {
                {ActiveCoolingParameters.Schedule, new ActiveCoolingSchedule()},
                {ActiveCoolingParameters.Betavalue, new Parameter<int>(ActiveCoolingParameters.Betavalue, Strings.LocalizedTextOne, ConstantTable.nb(2) != 0, (ulong)ConstantTable.nb(6), ConstantTable.nb(0) != 0) {Unit = FeatureGenericStrings.ViewModel_Kelvin}},
                {ActiveCoolingParameters.Resistancevalue, new Parameter<int>(ActiveCoolingParameters.Resistancevalue, Strings.LocalizedTextNine, ConstantTable.nb(2) != 0, (ulong)ConstantTable.nb(6), ConstantTable.nb(0) != 0) {Unit = FeatureGenericStrings.ViewModel_Ohm}},
            };
        }

        /// <summary>
        /// Calculates the tempvalues.
        /// </summary>
        protected void CalculateTempvalues()
        {
            var schedule = (ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule];
            int betav = ((Parameter<int>)Parameters[ActiveCoolingParameters.Betavalue]).Value;
            int stx = ((Parameter<int>)Parameters[ActiveCoolingParameters.Resistancevalue]).Value;

            // Thresholds are stored as resistances and shown as temperatures. Both use the same
            // beta and resistance pair, so changing either value moves both displayed
            // temperatures.
            int fanStart = Calculation.ResistanceToTemperature(schedule.RFanStartTemperature.Value, betav, stx, ConstantTable.nb(0));
            int fanMax = Calculation.ResistanceToTemperature(schedule.RFanMaxTemperature.Value, betav, stx, ConstantTable.nb(0));

            // The converted temperatures are clipped before display, so an extreme resistance
            // never shows as a temperature outside that range.
            fanStart = Validation.Clip(fanStart, ConstantTable.nb(0), ConstantTable.nb(15));
            fanMax = Validation.Clip(fanMax, ConstantTable.nb(0), ConstantTable.nb(15));

            TempSchedule.FanStart = fanStart;
            TempSchedule.FanMax = fanMax;
        }

        /// <summary>
        /// Initializes the minimum and maximum defaults.
        /// </summary>
        /// <param name="variableScheduleValues">if set to <c>true</c> [variable schedule values].</param>
        protected void InitMinMaxDefaults(bool variableScheduleValues)
        {
            var schedule = (ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule];
            int beta = ((Parameter<int>)Parameters[ActiveCoolingParameters.Betavalue]).Value;
            int resistance = ((Parameter<int>)Parameters[ActiveCoolingParameters.Resistancevalue]).Value;

            // Both bounds use the beta and resistance values as they stand now, so they have to be
            // read after Initialize or Copy has set those values, or the limits come from
            // defaults.
            int r1 = Utility.Calculation.TemperatureToResistance(ConstantTable.tc(0), beta, resistance, ConstantTable.nb(0));
            int r0 = Utility.Calculation.TemperatureToResistance(ConstantTable.tc(1), beta, resistance, ConstantTable.nb(0));

            if (variableScheduleValues)
            {
                // The three levels are read before any limit is changed, so every new bound comes
                // from the values as they were on entry.
                var min = schedule.FanMinLevel.Value;
                var sta = schedule.FanStartLevel.Value;
                var mvx = schedule.FanMaxLevel.Value;
                // Only the outer ends stay fixed, the floor of the min level and the ceiling of
                // the max level. The inner limits follow the neighbouring values.
                schedule.FanMinLevel.Min = ConstantTable.nb(0);

                // The chained bounds keep min level <= start level <= max level. Each bound is
                // taken from a neighbour only while that neighbour is valid, so an out-of-range
                // value is never spread into the limits of the others.
                if (schedule.FanStartLevel.IsValid)
                    schedule.FanMinLevel.Max = sta;

                if (schedule.FanMinLevel.IsValid)
                    schedule.FanStartLevel.Min = min;

                if (schedule.FanMaxLevel.IsValid)
                    schedule.FanStartLevel.Max = mvx;

                if (schedule.FanStartLevel.IsValid)
                    schedule.FanMaxLevel.Min = sta;

                schedule.FanMaxLevel.Max = ConstantTable.nb(7);
            }
            else
            {
                schedule.FanMinLevel.Max = ConstantTable.nb(7);
                schedule.FanStartLevel.Max = ConstantTable.nb(7);
                schedule.FanMaxLevel.Max = ConstantTable.nb(7);
            }

            // Start and max temperature thresholds are held as resistances, so the temperature
            // bounds are swapped: r0, computed from tc(1), is the lower resistance bound and r1,
            // from tc(0), the upper. A thermistor whose resistance falls as temperature rises
            // gives the higher temperature the lower resistance.
            schedule.RFanStartTemperature.Min = r0;
            schedule.RFanStartTemperature.Max = r1;
            schedule.RFanMaxTemperature.Min = r0;
            schedule.RFanMaxTemperature.Max = r1;
            ((Parameter<int>)Parameters[ActiveCoolingParameters.Betavalue]).Min = ConstantTable.nb(16);
            ((Parameter<int>)Parameters[ActiveCoolingParameters.Betavalue]).Max = ConstantTable.nb(17);
            ((Parameter<int>)Parameters[ActiveCoolingParameters.Resistancevalue]).Min = ConstantTable.nb(17);
            ((Parameter<int>)Parameters[ActiveCoolingParameters.Resistancevalue]).Max = ConstantTable.nb(18);
        }

        /// <summary>
        /// Initializes the view model data with its default values.
        /// </summary>
        private void Initialize()
        {
            ((ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule]).FanMinLevel.Value = ConstantTable.nb(0);
            ((ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule]).FanStartLevel.Value = ConstantTable.nb(19);
            ((ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule]).FanMaxLevel.Value = ConstantTable.nb(7);

            ((ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule]).RFanStartTemperature.Value = ConstantTable.nb(20);
            ((ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule]).RFanMaxTemperature.Value = ConstantTable.nb(21);

            ((Parameter<int>)Parameters[ActiveCoolingParameters.Betavalue]).Value = ConstantTable.nb(22);
            ((Parameter<int>)Parameters[ActiveCoolingParameters.Resistancevalue]).Value = ConstantTable.nb(23);
        }
    }
}
