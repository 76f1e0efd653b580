/*
 * Holds the editable state of a dual-channel dimming feature: four scalar parameters (midnight
 * offset, time-based flag, minimum dim level, override) and two scene schedules, one per channel,
 * all stored in the base class's Parameters dictionary and reached through typed properties. The
 * constructor builds that dictionary before setting limits and defaults, and Clone uses a private
 * copy constructor that rebuilds it and then fills it through base.Copy. The scene editing methods
 * work the same way on each channel: they clone a schedule, change the scene times, sort them and
 * copy the result back. Validation and sorting are left to ScheduleValidator delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface;
using CommLayerInterface;

namespace FeatureDynadimmerDualChannel
{
    public class DynadimmerDualChannelViewModelData : FeatureViewModel
    {
        #region PUBLIC MEMBERS

        /// <summary>
        /// Set to DEFAULT_MAX_NUMBER_OF_SCENES (5) by the public constructor and carried over by
        /// Clone.
        /// </summary>
        public int MaxNumberOfScenes { get; set; }
        /// <summary>
        /// Carried over by Clone only; Copy and the equality methods ignore it.
        /// </summary>
        public int NumberOfScenes { get; set; }

        public bool HasFadeTime { get; set; }
        public DynadimExtendedFadeTime HasExtendedFadeTime { get; set; }
        public DynadimTimeBased TimeBasedType { get; set; }
        public bool HasOverride { get; set; }
        public bool OverrideHandledByInterfaceSelection { get; set; }
        public bool FillStartOfGraph { get; set; }
        public bool ClipToMinDimLevel { get; set; }

        public const int TIME_BASED_START_HOUR = 0;
        public const int TIME_BASED_END_HOUR = 24;
        public const int NOT_TIME_BASED_START_HOUR = 12;
        public const int NOT_TIME_BASED_END_HOUR = 12;

        private const int DEFAULT_MAX_NUMBER_OF_SCENES = 5;

        /// <summary>
        /// With TimeBased false, StartHour and EndHour are both 12, so the window runs noon to noon
        /// across midnight; with it true the window is 0 to 24. The result follows the current
        /// TimeBased.Value.
        /// </summary>
        public int StartHour
        {
            get
            {
                if (TimeBased.Value == false)
                    return NOT_TIME_BASED_START_HOUR;
                else
                    return TIME_BASED_START_HOUR;
            }
        }

        public int EndHour
        {
            get
            {
                if (TimeBased.Value == false)
                    return NOT_TIME_BASED_END_HOUR;
                else
                    return TIME_BASED_END_HOUR;
            }
        }
        /// <summary>
        /// Each typed accessor casts the dictionary entry created in InitializeParameterDictionary,
        /// so none of them can be read before that method has run.
        /// </summary>
        public Parameter<int> MidnightOffset
        {
            get { return (Parameter<int>)Parameters[DynadimmerDualChannelParameters.MidnightOffset]; }
        }

        public Parameter<bool> OverrideEnabled
        {
            get { return (Parameter<bool>)Parameters[DynadimmerDualChannelParameters.Override]; }
        }

        public Parameter<bool> TimeBased
        {
            get { return (Parameter<bool>)Parameters[DynadimmerDualChannelParameters.TimeBased]; }
        }

        public Parameter<int> MinDimLevel
        {
            get { return (Parameter<int>)Parameters[DynadimmerDualChannelParameters.MinDimLevel]; }
        }

        /// <summary>
        /// Channel one's scene list; ScheduleTwo below is channel two's.
        /// </summary>
        public ContainerParameter<DynadimmerDualChannelScene> Schedule
        {
            get { return (ContainerParameter<DynadimmerDualChannelScene>)Parameters[DynadimmerDualChannelParameters.ChannelOneSchedule]; }
        }

        public ContainerParameter<DynadimmerDualChannelScene> ScheduleTwo
        {
            get { return (ContainerParameter<DynadimmerDualChannelScene>)Parameters[DynadimmerDualChannelParameters.ChannelTwoSchedule]; }
        }

        /// <summary>
        /// Clone carries this flag and UseExtendedRange over, but Copy, ExtendedEquals and
        /// EqualsViewModelFromDevice leave them out.
        /// </summary>
        internal bool UseInternalRange
        {
            get { return useInternalRange; }
            set { useInternalRange = value; }
        }

        internal bool UseExtendedRange
        {
            get { return useExtendedRange; }
            set { useExtendedRange = value; }
        }

        #endregion

        #region PRIVATE MEMBERS

        private bool useInternalRange;
        private bool useExtendedRange;

        #endregion

        public DynadimmerDualChannelViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            FillStartOfGraph = true;
            TimeBasedType = DynadimTimeBased.Selectable;
            HasOverride = false;
            OverrideHandledByInterfaceSelection = false;
            ClipToMinDimLevel = false;
            // The validator checks schedules and the corrector sorts them; the copy constructor
            // sets the same pair again.
            ValidateModelDelegate = ScheduleValidator.ValidateSchedules;
            CorrectModelDelegate = ScheduleValidator.SortSchedules;
            // Has to come before the lines below, because MidnightOffset, TimeBased, MinDimLevel
            // and OverrideEnabled all index the dictionary it creates.
            InitializeParameterDictionary();
            _enabled = false;
            MaxNumberOfScenes = DEFAULT_MAX_NUMBER_OF_SCENES;
            // The offset's unit is minutes, so this allows up to two hours either way.
            MidnightOffset.Min = -120;
            MidnightOffset.Max = 120;
            MidnightOffset.Value = 0;
            TimeBased.Value = false;
            // MinDimLevel carries a percentage unit, hence 0 to 100.
            MinDimLevel.Min = 0;
            MinDimLevel.Max = 100;
            MinDimLevel.Value = 0;
            OverrideEnabled.Value = false;
        }

        public override object Clone()
        {
            return new DynadimmerDualChannelViewModelData(this);
        }

        /// <summary>
        /// Copies the flags first and then builds a fresh parameter dictionary, so the clone holds
        /// its own parameter objects and base.Copy fills them from the source. Calling base.Copy
        /// directly skips the override below, so no ViewModelChanged event is raised during
        /// cloning.
        /// </summary>
        private DynadimmerDualChannelViewModelData(DynadimmerDualChannelViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            MaxNumberOfScenes = model.MaxNumberOfScenes;
            HasFadeTime = model.HasFadeTime;
            HasExtendedFadeTime = model.HasExtendedFadeTime;
            ClipToMinDimLevel = model.ClipToMinDimLevel;
            FillStartOfGraph = model.FillStartOfGraph;
            TimeBasedType = model.TimeBasedType;
            HasOverride = model.HasOverride;
            UseInternalRange = model.UseInternalRange;
            UseExtendedRange = model.UseExtendedRange;

            ValidateModelDelegate = ScheduleValidator.ValidateSchedules;
            CorrectModelDelegate = ScheduleValidator.SortSchedules;
            InitializeParameterDictionary();  
            base.Copy(model);
            NumberOfScenes = model.NumberOfScenes;
            OverrideHandledByInterfaceSelection = model.OverrideHandledByInterfaceSelection;
        }

        /// <summary>
        /// Checks HasEnabled and FeatureVersion in every case, and FeatureEnabled when
        /// compareEnable is set. Configuration is compared only when compareConfiguration is true.
        /// StartHour and EndHour come from TimeBased, so comparing them also compares the
        /// time-based mode.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var model = other as DynadimmerDualChannelViewModelData;
            if (model == null) { return false; }
            bool result = base.HasEnabled == model.HasEnabled;
            result &= FeatureVersion == model.FeatureVersion;

            if (compareEnable)
            {
                result &= FeatureEnabled == model.FeatureEnabled;
            }
            if (compareConfiguration == false)
                return result;
            result &= HasFadeTime == model.HasFadeTime;
            result &= FillStartOfGraph == model.FillStartOfGraph;
            result &= HasOverride == model.HasOverride;
            result &= EndHour == model.EndHour;
            result &= StartHour == model.StartHour;
            result &= TimeBasedType == model.TimeBasedType;
            // MinDimLevel is excluded, so two models that differ only in minimum dim level still
            // count as equal here.
            result &= ParametersAreEqualExcept(new List<string>() { DynadimmerDualChannelParameters.MinDimLevel }, model);
            return result;
        }

        /// <summary>
        /// Takes only the three mode flags from the source, then passes the rest to base.Copy. A
        /// model of any other type throws ArgumentException before anything is changed.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var other = model as DynadimmerDualChannelViewModelData;
            if (other == null)
            {
                throw new ArgumentException("Model is not an DynadimmerDualChannelViewModelData model");
            }
            FillStartOfGraph = other.FillStartOfGraph;
            TimeBasedType = other.TimeBasedType;
            HasOverride = other.HasOverride;
            base.Copy(other);
            // Raises the change notification after the whole copy, so listeners see a consistent
            // state.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Compares the configuration flags and the derived hour window, but none of the stored
        /// parameter values.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var model = other as DynadimmerDualChannelViewModelData;
            if (model == null)
                return false;
            bool result = HasFadeTime == model.HasFadeTime
                        && TimeBasedType == model.TimeBasedType
                        && HasOverride == model.HasOverride
                        && FillStartOfGraph == model.FillStartOfGraph
                        && StartHour == model.StartHour
                        && EndHour == model.EndHour;
            return result;
        }

        /// <summary>
        /// Replaces Parameters outright, so earlier parameter objects and values are dropped. It is
        /// sealed, so the call in the constructors cannot reach an override in a subclass.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter> {
                { DynadimmerDualChannelParameters.MidnightOffset, new Parameter<int>(DynadimmerDualChannelParameters.MidnightOffset, Strings.ResourceString1, true, (ulong)ParameterTags.All, false){
                    Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Minutes
                }},
                { DynadimmerDualChannelParameters.TimeBased, new Parameter<bool>(DynadimmerDualChannelParameters.TimeBased, Strings.ResourceString8, true, (ulong)ParameterTags.All, false) },
                { DynadimmerDualChannelParameters.MinDimLevel, new Parameter<int>(DynadimmerDualChannelParameters.MinDimLevel, Strings.ResourceString2, true, (ulong)ParameterTags.All, false){
                    Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Percentage
                }},
                { DynadimmerDualChannelParameters.ChannelOneSchedule, new ContainerParameter<DynadimmerDualChannelScene>(DynadimmerDualChannelParameters.ChannelOneSchedule, ""){} },
                { DynadimmerDualChannelParameters.ChannelTwoSchedule, new ContainerParameter<DynadimmerDualChannelScene>(DynadimmerDualChannelParameters.ChannelTwoSchedule, ""){} },
                { DynadimmerDualChannelParameters.Override, new Parameter<bool>(DynadimmerDualChannelParameters.Override, Strings.ResourceString3, true, (ulong)ParameterTags.All, false) },
            };
        }

        /// <summary>
        /// Maps each record's Name to its Category. ToDictionary throws if two records share a
        /// name.
        /// </summary>
        public Dictionary<string, int> GetCountryList()
        {
            return RecordCatalog.CreateRecords().ToDictionary(country => country.Name, country => country.Category);
        }

        /// <summary>
        /// Brings both schedules into line with the current mode. If time-based mode is not
        /// selectable, TimeBased is forced off first.
        /// </summary>
        public void InitTimeBasedValue()
        {
            if (TimeBasedType != DynadimTimeBased.Selectable)
            {
                TimeBased.Value = false;
            }

            // Works on a clone and writes it back with Copy, so the live schedule is replaced in
            // one step rather than edited scene by scene.
            ContainerParameter<DynadimmerDualChannelScene> scheduleClone = (ContainerParameter<DynadimmerDualChannelScene>)Schedule.Clone();
            List<DynadimmerDualChannelScene> scheduleToModify = scheduleClone.Parameters;

            foreach (DynadimmerDualChannelScene scene in scheduleToModify)
            {
                DateTime sceneTime = scene.Time.Value;
                if (TimeBased.Value == false)
                {
                    // In the noon-to-noon window, morning scenes move to 2 January so they sort
                    // after evening ones. For example, 06:30 on day 1 becomes 2 Jan 06:30 and
                    // lands after 22:00 on 1 Jan. Scenes already on day 2 stay where they are.
                    if (sceneTime.Hour < StartHour && sceneTime.Day == 1)
                    {
                        scene.Time.Value = new DateTime(2000, 1, 2, sceneTime.Hour, sceneTime.Minute, 0);
                    }
                }
                else
                {
                    // In 0–24 mode every scene goes back to 1 January with seconds dropped, so the
                    // order depends only on time of day.
                    scene.Time.Value = new DateTime(2000, 1, 1, sceneTime.Hour, sceneTime.Minute, 0);
                }
            }
            // List.Sort uses the scene type's default comparison.
            scheduleToModify.Sort();
            Schedule.Copy(scheduleClone);

            // Same steps as above, applied to channel two.
            scheduleClone = (ContainerParameter<DynadimmerDualChannelScene>)ScheduleTwo.Clone();
            scheduleToModify = scheduleClone.Parameters;

            foreach (var item in scheduleToModify)
            {
                DateTime sceneTime = item.Time.Value;
                if (TimeBased.Value == false)
                {
                    if (sceneTime.Hour < StartHour && sceneTime.Day == 1)
                    {
                        item.Time.Value = new DateTime(2000, 1, 2, sceneTime.Hour, sceneTime.Minute, 0);
                    }
                }
                else
                {
                    item.Time.Value = new DateTime(2000, 1, 1, sceneTime.Hour, sceneTime.Minute, 0);
                }
            }
            scheduleToModify.Sort();
            ScheduleTwo.Copy(scheduleClone);
        }

        /// <summary>
        /// An empty schedule gets a scene at StartHour on 1 January at full level. Otherwise the
        /// new scene is one hour after the last scene in the list, and its level is that scene's
        /// level plus 5, mod 100. For example, 60 gives 65 and 95 gives 0. The scene is added
        /// straight to the live list without sorting.
        /// </summary>
        public void AddScene()
        {

            var scene = new DynadimmerDualChannelScene(HasExtendedFadeTime);

            if (Schedule.Parameters.Count == 0)
            {
                scene.Time.Value = new DateTime(2000, 1, 1, StartHour, 0, 0);
                scene.DimLevel.Value = 100;
            }
            else
            {   // Give him a part the value of the last scene
                var refScene = Schedule.Parameters.Last();

                // AddHours can move into the next day, for example 23:30 on 1 Jan becomes 00:30 on
                // 2 Jan, which matches the day-2 layout used in the noon-to-noon window.
                scene.Time.Value = refScene.Time.Value.AddHours(1);
                scene.DimLevel.Value = Convert.ToInt32(refScene.DimLevel.Value + 5) % 100;
            }
            scene.FadeTime.Value = 0;

            Schedule.Parameters.Add(scene);
        }
        /// <summary>
        /// Mirrors AddScene for channel two.
        /// </summary>
        public void AddSceneTwo()
        {

            var scene = new DynadimmerDualChannelScene(HasExtendedFadeTime);

            if (ScheduleTwo.Parameters.Count == 0)
            {
                scene.Time.Value = new DateTime(2000, 1, 1, StartHour, 0, 0);
                scene.DimLevel.Value = 100;
            }
            else
            {   // Give him a part the value of the last scene
                var refScene = ScheduleTwo.Parameters.Last();

                scene.Time.Value = refScene.Time.Value.AddHours(1);
                scene.DimLevel.Value = Convert.ToInt32(refScene.DimLevel.Value + 5) % 100;
            }

            scene.FadeTime.Value = 0;

            ScheduleTwo.Parameters.Add(scene);
        }

        /// <summary>
        /// Replaces channel one's schedule with a single scene at noon on 1 January, level 64, no
        /// fade. Clearing a clone and copying it back swaps in the whole list at once.
        /// </summary>
        public void NewSchedule()
        {
            var scheduleClone = (ContainerParameter<DynadimmerDualChannelScene>)Schedule.Clone();
            scheduleClone.Parameters.Clear();
            var scene = new DynadimmerDualChannelScene(HasExtendedFadeTime);
            scene.Time.Value = new DateTime(2000, 1, 1, 12, 0, 0);
            scene.DimLevel.Value = 64;
            scene.FadeTime.Value = 0;
            scheduleClone.Parameters.Add(scene);
            Schedule.Copy(scheduleClone);
        }

        /// <summary>
        /// Mirrors NewSchedule for channel two.
        /// </summary>
        public void NewScheduleTwo()
        {
            var scheduleClone = (ContainerParameter<DynadimmerDualChannelScene>)ScheduleTwo.Clone();
            scheduleClone.Parameters.Clear();
            var scene = new DynadimmerDualChannelScene(HasExtendedFadeTime);
            scene.Time.Value = new DateTime(2000, 1, 1, 12, 0, 0);
            scene.DimLevel.Value = 64;
            scene.FadeTime.Value = 0;
            scheduleClone.Parameters.Add(scene);
            ScheduleTwo.Copy(scheduleClone);
        }
    }
}
