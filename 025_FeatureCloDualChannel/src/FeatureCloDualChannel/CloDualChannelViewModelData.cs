/*
 * Holds the editable state of a two-channel CLO feature: scalar limits read from ConfigValues plus
 * one CLOScene container per channel in the Parameters dictionary. The constructors set the limits
 * and the validate/correct delegates, then build the dictionary that the ChannelOneSchedule and
 * ChannelTwoSchedule getters read. Scene-editing methods change one channel's list and then run
 * ValidateAndCorrect. AddScene, Add2Scene and Copy also raise a view-model-changed event. Clone,
 * Copy and EqualsViewModelFromDevice carry the limits between instances or compare them.
 */
using FeatureClo;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using Utility;

namespace FeatureCloDualChannel
{
    public class CloDualChannelViewModelData : FeatureViewModel
    {
        private const int MIN_NUMBER_CHANNELS_SUPPORTED = 1;
        private const int MAX_NUMBER_CHANNELS_SUPPORTED = 2;
        private const int DEFAULT_MAX_NUMBER_ACTIVE_CHANNELS = 2;
        private const int MAX_NR_OF_SCENES = 16;

        /// <summary>
        /// Reads the enabled flag and the three scalar limits from ConfigValues.
        /// InitializeParameterDictionary must run before either schedule getter is used, since both
        /// getters index into Parameters.
        /// </summary>
        public CloDualChannelViewModelData(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            _enabled = ConfigValues.ld(2) != 0;
            StepValue = ConfigValues.ld(11);
            MaxBurningHours = ConfigValues.ld(12);
            MaxDimLevel = ConfigValues.ld(13);
            ValidateModelDelegate = ScheduleValidator.ValidateDualChannelSchedules;
            CorrectModelDelegate = ScheduleValidator.CheckDualChannelSchedules;
            InitializeParameterDictionary();
        }

        /// <summary>
        /// Used only by Clone. The dictionary is rebuilt before base.Copy, so both channel
        /// containers are in place when the base state is copied in.
        /// </summary>
        private CloDualChannelViewModelData(CloDualChannelViewModelData model) : base(
            model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            StepValue = model.StepValue;
            MaxDimLevel = model.MaxDimLevel;
            MaxBurningHours = model.MaxBurningHours;
            ValidateModelDelegate = ScheduleValidator.ValidateDualChannelSchedules;
            CorrectModelDelegate = ScheduleValidator.CheckDualChannelSchedules;
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public int StepValue { get; set; }

        public int MaxBurningHours { get; set; }

        public int MaxDimLevel { get; set; }

        /// <summary>
        /// The as cast yields null if the stored entry is not a ContainerParameter&lt;CLOScene&gt;.
        /// The getter reads the dictionary on every call, so it follows any later rebuild of
        /// Parameters.
        /// </summary>
        public ContainerParameter<CLOScene> ChannelOneSchedule
        {
            get => Parameters[FeatureSet.CloDualChannel.ChannelOneSettings] as ContainerParameter<CLOScene>;
        }

        public ContainerParameter<CLOScene> ChannelTwoSchedule
        {
            get => Parameters[FeatureSet.CloDualChannel.ChannelTwoSettings] as ContainerParameter<CLOScene>;
        }

        public override object Clone()
        {
            return new CloDualChannelViewModelData(this);
        }

        /// <summary>
        /// Adds a scene after index selectedScene in channel one, which must be an existing scene
        /// index when the list is non-empty. Nothing happens once the count reaches
        /// ConfigValues.ld(4).
        /// </summary>
        public void AddScene(int selectedScene)
        {
            int? dimLevel = null;
            int? startTime = null;
            if (ChannelOneSchedule.Parameters.Count >= ConfigValues.ld(4))
            {
                return;
            }

            // An empty list is replaced by a one-scene linear schedule. This path returns without
            // ValidateAndCorrect or a change event.
            if (ChannelOneSchedule.Parameters.Count == 0)
            {
                var scheduleTmp = CloUtility.GetLineairSchedule(StepValue, MaxBurningHours, MaxDimLevel, 1,
                    ConfigValues.ld(13), ConfigValues.ld(13), MaxBurningHours);
                ChannelOneSchedule.Parameters = scheduleTmp.Parameters;
                return;
            }

            var newScene = new CLOScene(StepValue, MaxBurningHours,
                MaxDimLevel);
            // True when selectedScene is the last index. The new scene then copies that scene's
            // dim level, and its working hours are offset by ConfigValues.ld(14).
            if (ChannelOneSchedule.Parameters.Count < selectedScene + 2)
            {
                newScene.DimLevel.Value = ChannelOneSchedule.Parameters[selectedScene].DimLevel.Value;
                newScene.WorkingHours.Value =
                    ChannelOneSchedule.Parameters[selectedScene].WorkingHours.Value + ConfigValues.ld(14);
            }
            else
            {
                // Otherwise the new scene takes the midpoint of its two neighbours using integer
                // division. For example, neighbours at dim 80 / 1000 h and dim 50 / 3001 h give
                // dim 65 and 2000 h.
                dimLevel = (ChannelOneSchedule.Parameters[selectedScene].DimLevel.Value +
                            ChannelOneSchedule.Parameters[selectedScene + 1].DimLevel.Value) / 2;
                startTime = (ChannelOneSchedule.Parameters[selectedScene].WorkingHours.Value +
                             ChannelOneSchedule.Parameters[selectedScene + 1].WorkingHours.Value) / 2;

                newScene.DimLevel.Value = dimLevel.Value;
                newScene.WorkingHours.Value = startTime.Value;
            }

            // The scene is inserted before validation so the correct delegate sees the full list.
            // The change event fires last, after any correction.
            ChannelOneSchedule.Parameters.Insert(selectedScene + 1, newScene);
            ValidateAndCorrect();
            InvokeViewModelChanged(ConfigValues.ld(2) != 0);
        }

        /// <summary>
        /// Same rules as AddScene, applied to channel two: the cap check, the empty-list shortcut,
        /// copying from the last scene or taking the midpoint, then insert, validate and notify.
        /// </summary>
        public void Add2Scene(int selectedScene)
        {
            int? dimLevel = null;
            int? startTime = null;
            if (ChannelTwoSchedule.Parameters.Count >= ConfigValues.ld(4))
            {
                return;
            }

            if (ChannelTwoSchedule.Parameters.Count == 0)
            {
                var scheduleTmp = CloUtility.GetLineairSchedule(StepValue, MaxBurningHours, MaxDimLevel, 1,
                    ConfigValues.ld(13), ConfigValues.ld(13), MaxBurningHours);
                ChannelTwoSchedule.Parameters = scheduleTmp.Parameters;
                return;
            }

            var newScene = new CLOScene(StepValue, MaxBurningHours,
                MaxDimLevel);
            if (ChannelTwoSchedule.Parameters.Count < selectedScene + 2)
            {
                newScene.DimLevel.Value = ChannelTwoSchedule.Parameters[selectedScene].DimLevel.Value;
                newScene.WorkingHours.Value =
                    ChannelTwoSchedule.Parameters[selectedScene].WorkingHours.Value + ConfigValues.ld(14);
            }
            else
            {
                dimLevel = (ChannelTwoSchedule.Parameters[selectedScene].DimLevel.Value +
                            ChannelTwoSchedule.Parameters[selectedScene + 1].DimLevel.Value) / 2;
                startTime = (ChannelTwoSchedule.Parameters[selectedScene].WorkingHours.Value +
                             ChannelTwoSchedule.Parameters[selectedScene + 1].WorkingHours.Value) / 2;

                newScene.DimLevel.Value = dimLevel.Value;
                newScene.WorkingHours.Value = startTime.Value;
            }

            ChannelTwoSchedule.Parameters.Insert(selectedScene + 1, newScene);
            ValidateAndCorrect();
            InvokeViewModelChanged(ConfigValues.ld(2) != 0);
        }

        /// <summary>
        /// Replaces channel one's whole list with a linear schedule and corrects it. Unlike
        /// AddScene, it raises no change event.
        /// </summary>
        public void NewSchedule(int numberOfScenes, int startLevel, int stopLevel, int maxWorkHours)
        {
            var schedule = CloUtility.GetLineairSchedule(StepValue, MaxBurningHours, MaxDimLevel, numberOfScenes,
                startLevel, stopLevel, maxWorkHours);
            ChannelOneSchedule.Parameters = schedule.Parameters;
            ValidateAndCorrect();
        }

        /// <summary>
        /// Channel-two counterpart of NewSchedule.
        /// </summary>
        public void NewSchedule2(int numberOfScenes, int startLevel, int stopLevel, int maxWorkHours)
        {
            var schedule = CloUtility.GetLineairSchedule(StepValue, MaxBurningHours, MaxDimLevel, numberOfScenes,
                startLevel, stopLevel, maxWorkHours);
            ChannelTwoSchedule.Parameters = schedule.Parameters;
            ValidateAndCorrect();
        }

        /// <summary>
        /// Replaces channel one with CloUtility's default schedule built from the current limits,
        /// then corrects it.
        /// </summary>
        public void DefaultSchedule()
        {
            var schedule = CloUtility.GetDefaultSchedule(StepValue, MaxBurningHours, MaxDimLevel);
            ChannelOneSchedule.Parameters = schedule.Parameters;
            ValidateAndCorrect();
        }

        /// <summary>
        /// Channel-two counterpart of DefaultSchedule.
        /// </summary>
        public void DefaultSchedule2()
        {
            var schedule = CloUtility.GetDefaultSchedule(StepValue, MaxBurningHours, MaxDimLevel);
            ChannelTwoSchedule.Parameters = schedule.Parameters;
            ValidateAndCorrect();
        }


        /// <summary>
        /// Compares against a device-side model. For a different model type it returns the
        /// ConfigValues.ld(2) test rather than false. Schedule contents are not part of this
        /// comparison.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable = true,
            bool compareConfiguration = true)
        {
            if (!(other is CloDualChannelViewModelData otherCloModel))
            {
                return ConfigValues.ld(2) != 0;
            }

            // HasEnabled is always compared. FeatureEnabled is compared only when compareEnable is
            // set, and a mismatch there returns at once.
            var isEqual = HasEnabled == otherCloModel.HasEnabled;
            if (compareEnable)
            {
                isEqual &= FeatureEnabled == otherCloModel.FeatureEnabled;
                if (!isEqual)
                {
                    return false;
                }
            }

            isEqual &= FeatureVersion == otherCloModel.FeatureVersion;

            // When configuration is skipped, the result covers only the enable fields and
            // FeatureVersion.
            if (!compareConfiguration)
            {
                return isEqual;
            }

            isEqual &= MaxBurningHours == otherCloModel.MaxBurningHours;
            isEqual &= StepValue == otherCloModel.StepValue;
            isEqual &= MaxDimLevel == otherCloModel.MaxDimLevel;

            return isEqual;
        }

        /// <summary>
        /// Throws ArgumentException for any other model type. The scalar limits are copied before
        /// base.Copy, and the change event is raised after both.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            if (!(model is CloDualChannelViewModelData otherCloModel))
            {
                throw new ArgumentException(FeatureClo.Strings.CantCopy);
            }

            StepValue = otherCloModel.StepValue;
            MaxDimLevel = otherCloModel.MaxDimLevel;
            MaxBurningHours = otherCloModel.MaxBurningHours;
            base.Copy(otherCloModel);
            InvokeViewModelChanged(ConfigValues.ld(2) != 0);
        }

        /// <summary>
        /// Sealed because it is called from both constructors, so no derived override can run
        /// before construction finishes. Each call builds a new dictionary, so calling it later
        /// discards both channels' scenes.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {
                    FeatureSet.CloDualChannel.ChannelOneSettings,
                    new ContainerParameter<CLOScene>(FeatureSet.CloDualChannel.ChannelOneSettings, "")
                },
                {
                    FeatureSet.CloDualChannel.ChannelTwoSettings,
                    new ContainerParameter<CLOScene>(FeatureSet.CloDualChannel.ChannelTwoSettings, "")
                }
            };
        }
    }
}
