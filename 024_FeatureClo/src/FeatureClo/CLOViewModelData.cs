using FeatureGenerics;
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeatureClo
{
    /// <summary>
    /// View model for a constant-light-output schedule: an ordered list of scenes, each pairing a
    /// dim level with burning hours, bounded by step, maximum burning hours and maximum dim level.
    /// </summary>
    public class CLOViewModelData : FeatureViewModel
    {
        private const int MAX_NR_OF_SCENES = 16;

        public CLOViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Set enabled at default as true
            _enabled = true;

            // Set Step at default as 15 minutes
            StepValue = 15;

            // Scene count and limits are checked and corrected by these delegates, which
            // ValidateAndCorrect relies on after every schedule change.
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(ScheduleValidator.ValidateSceneCount);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(ScheduleValidator.EnforceSceneLimits);

            MaxBurningHours = 15;
            MaxDimLevel = 126;

            InitializeParameterDictionary();
        }

        /// <summary>
        /// Copy constructor behind Clone. Step and maximum burning hours are set before base.Copy
        /// so the copied state sees the same limits; the parameter dictionary must exist before
        /// base.Copy fills it.
        /// </summary>
        private CLOViewModelData(CLOViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this.StepValue = model.StepValue;
            this.MaxBurningHours = model.MaxBurningHours;
            InitializeParameterDictionary();
            base.Copy(model);
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(ScheduleValidator.ValidateSceneCount);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(ScheduleValidator.EnforceSceneLimits);
            MaxDimLevel = model.MaxDimLevel;
        }

        public int StepValue { get; set; }

        public int MaxBurningHours { get; set; }

        public int MaxDimLevel { get; set; }

        public int MaxNumberOfScenes
        {
            get { return MAX_NR_OF_SCENES; }
        }

        /// <summary>
        /// Returns the schedule
        /// </summary>
        public ContainerParameter<CLOScene> Schedule
        {
            // Throws if the schedule key is missing from Parameters, so
            // InitializeParameterDictionary must have run first.
            get { return (ContainerParameter<CLOScene>)this.Parameters[ParameterKeys2.ScheduleParameterKey]; }
        }

        /// <summary>
        /// Returns the right line for the schedule graph
        /// </summary>
        public CloScheduleGraphLine ScheduleGraphLine
        {
            get
            {
                // Only feature version 0 uses the plain line; every other version, including later
                // ones, gets the plus line.
                switch (FeatureVersion)
                {
                    case 0:
                        return CloScheduleGraphLine.CloLine;
                    default:
                        return CloScheduleGraphLine.CloPlusLine;
                }
            }
        }

        public override object Clone()
        {
            return new CLOViewModelData(this);
        }

        /// <summary>
        /// The device holds no duplicate scenes, so a clone of this model has its duplicates
        /// removed before it is compared with the device model. This model itself is left
        /// unchanged.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable = true, bool compareConfiguration = true)
        {
            var otherModel = other as CLOViewModelData;

            if (otherModel == null)
                return false;

            CLOViewModelData otherModelToCompare = (CLOViewModelData)this.Clone();
            otherModelToCompare.Parameters[ParameterKeys2.ScheduleParameterKey] = CloUtility.RemoveDuplicateScenes(this.Schedule);

            return otherModel.EqualsWithParams(otherModelToCompare, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copies the settings and parameters of the given viewmodel
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var featureViewModel = model as CLOViewModelData;

            if (featureViewModel == null)
                throw new ArgumentException(Strings.CantCopy);

            // Step and limits are copied before the base parameters and the change notification,
            // so listeners see the new step and burning hours. The maximum dim level is only set
            // after the notification.
            this.StepValue = featureViewModel.StepValue;
            this.MaxBurningHours = featureViewModel.MaxBurningHours;
            base.Copy(featureViewModel);
            InvokeViewModelChanged();
            this.MaxDimLevel = featureViewModel.MaxDimLevel;
        }

        /// <summary>
        /// Extended equals method for comparing viewmodels for the Feature
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var toCompare = other as CLOViewModelData;

            if (toCompare == null)
                return false;
            // Compares only step and limits; the scenes themselves are compared elsewhere through
            // the parameters.
            if (this.StepValue != toCompare.StepValue)
                return false;
            if (this.MaxBurningHours != toCompare.MaxBurningHours)
                return false;
            if (this.MaxDimLevel != toCompare.MaxDimLevel)
                return false;

            return true;
        }

        /// <summary>
        /// Initializes the parameter dictionary
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Replaces the whole dictionary, dropping any earlier schedule, and leaves an empty
            // schedule.
            Parameters = new Dictionary<string, Parameter> { { ParameterKeys2.ScheduleParameterKey, new ContainerParameter<CLOScene>(ParameterKeys2.ScheduleParameterKey, "") } };
        }

        /// <summary>
        /// Adds a new scene
        /// </summary>
        public void AddScene(int selectedScene)
        {
            int dimlevel;
            int workinghours;

            // An empty schedule gets a two-scene linear schedule from level 10 to 10 over
            // MaxBurningHours instead of a single scene, and returns without validation or
            // notification.
            if (Schedule.Parameters.Count == 0)
            {
                ContainerParameter<CLOScene> newSchedule = CloUtility.GetLineairSchedule(StepValue, MaxBurningHours, MaxDimLevel, 2, 10, 10, MaxBurningHours);
                this.Schedule.Parameters = newSchedule.Parameters;

                return;
            }
            // Adding is silently ignored at 16 scenes.
            if (Schedule.Parameters.Count >= MAX_NR_OF_SCENES)
                return;

            // Any index at or past the second-to-last slot counts as the last item, so an
            // out-of-range index appends after the final scene rather than averaging.
            bool isLastItem = selectedScene >= Schedule.Parameters.Count - 1;

            CLOScene newScene = new CLOScene(this.StepValue, MaxBurningHours, MaxDimLevel);

            if (!isLastItem)
            {
                // Not the last item in the slider(between two values) ==> use the average of the dim and workinghours
                dimlevel = (Schedule.Parameters[selectedScene].DimLevel.Value + Schedule.Parameters[selectedScene + 1].DimLevel.Value) / 2;
                // Integer midpoint rounds down, e.g. scenes at 10 h and 15 h give 12 h.
                workinghours = (Schedule.Parameters[selectedScene].WorkingHours.Value + Schedule.Parameters[selectedScene + 1].WorkingHours.Value) / 2;

                newScene.DimLevel.Value = dimlevel;
                newScene.WorkingHours.Value = workinghours;
            }
            else
            {
                // Last item in the slider==> use the same dim, working hours as the first
                newScene.DimLevel.Value = Schedule.Parameters[selectedScene].DimLevel.Value;
                // Placed one step past the selected scene, e.g. 120 + 15 = 135. It may exceed the
                // limits until ValidateAndCorrect clamps it.
                newScene.WorkingHours.Value = Schedule.Parameters[selectedScene].WorkingHours.Value + StepValue;
            }

            // Add the scene at the specified place
            Schedule.Parameters.Insert(selectedScene + 1, newScene);

            // Do the rounding
            ValidateAndCorrect();

            // Make sure no continue is caused
            InvokeViewModelChanged();
        }

        /// <summary>
        /// Makes a new schedule
        /// </summary>
        public void NewSchedule(int numberOfScenes, int startLevel, int stopLevel, int maxWorkHours)
        {
            ContainerParameter<CLOScene> newSchedule = CloUtility.GetLineairSchedule(StepValue, MaxBurningHours, MaxDimLevel, numberOfScenes, startLevel, stopLevel, maxWorkHours);

            Schedule.Parameters = newSchedule.Parameters;

            ValidateAndCorrect();
        }

        /// <summary>
        /// Makes a new schedule when no data is retrieved from the device
        /// </summary>
        public void DefaultSchedule()
        {
            ContainerParameter<CLOScene> newSchedule = CloUtility.GetDefaultSchedule(StepValue, MaxBurningHours, MaxDimLevel);

            Schedule.Parameters = newSchedule.Parameters;

            ValidateAndCorrect();
        }
    }
}

/// <summary>
/// Keys for the view model parameter dictionary; the schedule key must stay equal to the one used
/// in InitializeParameterDictionary.
/// </summary>
internal static class ParameterKeys2
{
    public static string ScheduleParameterKey { get { return "Schedule"; } }

    public static string SecondaryParameterKey { get { return "DL1_DMN"; } }

    public static string TertiaryParameterKey { get { return "DL1_FADM"; } }

    public static string QuaternaryParameterKey { get { return "DL1_DIM1"; } }
}
