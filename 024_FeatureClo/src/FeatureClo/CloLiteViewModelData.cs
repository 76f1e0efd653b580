/*
 * Holds the two user-settable CLO Lite parameters, maximum working hours and initial power level,
 * and converts between them and a linear schedule of scenes. The constructors build the parameter
 * dictionary first, because both parameter properties look their entry up in it by key.
 * GenerateSchedule turns the current values into a clipped schedule through CloUtility.
 * SetSchedule reads a schedule back into the values and marks both parameters Correct only when
 * the schedule equals the one those values regenerate. Clone and Copy carry StepValue along with
 * the base state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureClo
{
    public class CloLiteViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Each key is read from Utility.FeatureSet on every access and serves as both the
        /// dictionary key and the parameter's id.
        /// </summary>
        private static class ParameterKeys
        {
            public static string MaximumWorkingHoursKey => Utility.FeatureSet.CloLite.MaximumWorkingHours;
            public static string InitialPowerLevelKey => Utility.FeatureSet.CloLite.InitialPowerLevel;
        }

        // This is a fixed value instead of a user-settable parameter. Therefore, it is not listed as a Parameter.
        private const int STEP_VALUE = 1000;

        // This is not user-settable
        private const int NUMBER_OF_SCENES = 16;

        private const int MIN_MAX_WORKING_HOURS = 0;
        private const int MAX_MAX_WORKING_HOURS = 120000;
        private const int DEFAULT_MAX_WORKING_HOURS = 64000;

        private const int MIN_INITIAL_POWER_LEVEL = 1;
        private const int MAX_INITIAL_POWER_LEVEL = 100;
        private const int DEFAULT_INITIAL_POWER_LEVEL = 80;

        public CloLiteViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            _enabled = false;
            StepValue = STEP_VALUE;
            // This must run before the lines below, since MaximumWorkingHours and
            // InitialPowerLevel index into the dictionary it creates.
            InitializeParameterDictionary();
            MaximumWorkingHours.Min = MIN_MAX_WORKING_HOURS;
            MaximumWorkingHours.Max = MAX_MAX_WORKING_HOURS;
            MaximumWorkingHours.Value = DEFAULT_MAX_WORKING_HOURS;
            InitialPowerLevel.Min = MIN_INITIAL_POWER_LEVEL;
            InitialPowerLevel.Max = MAX_INITIAL_POWER_LEVEL;
            InitialPowerLevel.Value = DEFAULT_INITIAL_POWER_LEVEL;
        }

        /// <summary>
        /// Used by Clone: builds a fresh dictionary, then lets base.Copy fill it from the source
        /// model.
        /// </summary>
        private CloLiteViewModelData(CloLiteViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            StepValue = model.StepValue;
            InitializeParameterDictionary();
            base.Copy(model);
        }

        #region ParameterProperties

        public int StepValue { get; set; }

        /// <summary>
        /// The cast requires the entry stored under this key to be a Parameter&lt;int&gt;, as
        /// InitializeParameterDictionary creates it.
        /// </summary>
        public Parameter<int> MaximumWorkingHours => (Parameter<int>)Parameters[ParameterKeys.MaximumWorkingHoursKey];

        public Parameter<int> InitialPowerLevel => (Parameter<int>)Parameters[ParameterKeys.InitialPowerLevelKey];

        #endregion

        public ContainerParameter<CLOScene> GenerateSchedule()
        {
            // Passes the step, the upper bounds of both parameters, the fixed count of 16 scenes
            // and the two current values; InitialPowerLevel.Max is supplied in two positions.
            var linearSchedule = CloUtility.GetLineairSchedule(
                StepValue,
                MaximumWorkingHours.Max,
                InitialPowerLevel.Max,
                NUMBER_OF_SCENES,
                InitialPowerLevel.Value,
                InitialPowerLevel.Max,
                MaximumWorkingHours.Value);

            linearSchedule.Clip();
            return linearSchedule;
        }

        /// <summary>
        /// Sets the parameters of the CLO Lite from the given schedule.
        /// </summary>
        /// <param name="schedule">the schedule to set</param>
        public void SetSchedule(ContainerParameter<CLOScene> schedule)
        {
            // An empty schedule sets both values to 0, which is below InitialPowerLevel's Min of
            // 1, and flags the parameters as Intermediate.
            if (!schedule.Parameters.Any())
            {
                MaximumWorkingHours.Value = 0;
                InitialPowerLevel.Value = 0;
                SetStatus_Intermediate();
                return;
            }

            // The last scene supplies the working hours and the first supplies the dim level; for
            // example, a first dim level of 80 and a last working hours of 64000 restore the
            // defaults.
            MaximumWorkingHours.Value = schedule.Parameters.Last().WorkingHours.Value;
            InitialPowerLevel.Value = schedule.Parameters.First().DimLevel.Value;

            // Rebuilds the expected schedule from the fixed constants rather than the instance's
            // StepValue and bounds, then clips it and removes duplicate scenes before the
            // comparison.
            var test = CloUtility.GetLineairSchedule(
                STEP_VALUE,
                MAX_MAX_WORKING_HOURS,
                MAX_INITIAL_POWER_LEVEL,
                NUMBER_OF_SCENES,
                InitialPowerLevel.Value,
                MAX_INITIAL_POWER_LEVEL,
                MaximumWorkingHours.Value);

            test.Clip();
            var linearSchedule = CloUtility.RemoveDuplicateScenes(test);
            // Either way the read values are kept; only the status differs.
            if (schedule.Equals(linearSchedule))
            {
                SetStatus_Correct();
                return;
            }

            SetStatus_Intermediate();
        }

        public override object Clone()
        {
            return new CloLiteViewModelData(this);
        }

        /// <summary>
        /// Rejects any other view model type before the base parameter comparison.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is CloLiteViewModelData))
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            // Throws ArgumentException for any other view model type, before anything is copied.
            if (!(model is CloLiteViewModelData source))
            {
                throw new ArgumentException("Cannot copy view models, because they are not from the same type.");
            }

            StepValue = source.StepValue;
            base.Copy(source);
            // Raises the change notification only after StepValue and the base state are both in
            // place.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Sealed because both constructors call it. Each call replaces the whole dictionary with
        /// new parameters, so earlier values and statuses are lost.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    ParameterKeys.MaximumWorkingHoursKey,
                    new Parameter<int>(
                            ParameterKeys.MaximumWorkingHoursKey,
                            Strings.CloLiteMaximumWorkingHoursReadableName,
                            false)
                        {
                            Min = MIN_MAX_WORKING_HOURS,
                            Max = MAX_MAX_WORKING_HOURS,
                            Unit = FeatureGenericStrings.ViewModel_Hours
                        }
                },
                {
                    ParameterKeys.InitialPowerLevelKey,
                    new Parameter<int>(
                            ParameterKeys.InitialPowerLevelKey,
                            Strings.CloLiteInitialPowerLevelReadableName,
                            false)
                        {
                            Min = MIN_INITIAL_POWER_LEVEL,
                            Max = MAX_INITIAL_POWER_LEVEL,
                            Unit = FeatureGenericStrings.ViewModel_Percentage
                        }
                }
            };
        }

        /// <summary>
        /// Marks both parameters Intermediate with the incorrect-schedule message.
        /// </summary>
        private void SetStatus_Intermediate()
        {
            MaximumWorkingHours.Status = ParameterStatus.Intermediate;
            InitialPowerLevel.Status = ParameterStatus.Intermediate;
            MaximumWorkingHours.StatusMessage = Strings.CLOLiteIncorrectSchedule;
            InitialPowerLevel.StatusMessage = Strings.CLOLiteIncorrectSchedule;
        }

        /// <summary>
        /// Marks both parameters Correct and clears any earlier message.
        /// </summary>
        private void SetStatus_Correct()
        {
            MaximumWorkingHours.Status = ParameterStatus.Correct;
            InitialPowerLevel.Status = ParameterStatus.Correct;
            MaximumWorkingHours.StatusMessage = string.Empty;
            InitialPowerLevel.StatusMessage = string.Empty;
        }
    }
}
