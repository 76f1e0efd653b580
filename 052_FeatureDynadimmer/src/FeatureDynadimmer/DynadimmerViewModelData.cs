/*
 * Holds a dimming schedule of scenes together with a midnight offset, a time-based flag, a minimum
 * dim level and an override flag, and wires schedule checking and correction to
 * DynadimSceneScheduling. All parameters live in one dictionary built by
 * InitializeParameterDictionary, and the typed properties read them by key and cast, so that
 * dictionary must exist before any parameter property is touched. Schedule edits in
 * InitTimeBasedValue and NewSchedule work on a clone of the Schedule container and push the result
 * back with Copy. Clone, Copy and the two equality methods each carry or compare a different
 * subset of the configuration flags.
 */
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureDynadimmer
{
    public class DynadimmerViewModelData : FeatureViewModel
    {
        public const int TIME_BASED_START_HOUR = 0;
        public const int TIME_BASED_END_HOUR = 24;
        public const int NOT_TIME_BASED_START_HOUR = 12;
        public const int NOT_TIME_BASED_END_HOUR = 12;
        private const int DEFAULT_MAX_NUMBER_OF_SCENES = 5;

        #region Properties

        public int MaxNumberOfScenes { get; set; }
        public int NumberOfScenes { get; set; }
        public bool HasFadeTime { get; set; }
        public DynadimExtendedFadeTime HasExtendedFadeTime { get; set; }
        public bool HasCctPower { get; set; }
        public DynadimTimeBased TimeBasedType { get; set; }
        public DynadimTwBased TwBasedType  { get; set; }
        public bool HasOverride { get; set; }

        /// <summary>
        /// Determines if hardware panel override is handled by interface select type
        /// </summary>
        public bool OverrideHandledByInterfaceSelection { get; set; }

        /// <summary>
        /// Determines if the graph draws a straight line from 0% to the first point of the graph.
        /// </summary>
        public bool FillStartOfGraph { get; set; }
        public bool ClipToMinDimLevel { get; set; }
        /// <summary>
        /// In time-based mode the range starts at hour 0, otherwise at a table value; because it
        /// reads TimeBased.Value, flipping that flag moves the range.
        /// </summary>
        public int StartHour => (TimeBased.Value ? TIME_BASED_START_HOUR : ConstantTable.vc(21));
        /// <summary>
        /// Same switch as StartHour: the end hour depends on the current TimeBased value, not on
        /// TimeBasedType.
        /// </summary>
        public int EndHour => (TimeBased.Value ? ConstantTable.vc(36) : ConstantTable.vc(51));

        /// <summary>
        /// Carried over by Clone through the copy constructor, but left unchanged by Copy.
        /// </summary>
        internal bool CopiedFlag { get; set; }
        #endregion

        #region Parameters

        /// <summary>
        /// Each accessor looks up its key and casts; the key and element type must match the entry
        /// created in InitializeParameterDictionary, or the lookup or the cast throws.
        /// </summary>
        public Parameter<int> MidnightOffset => (Parameter<int>)Parameters[DynadimParameters.MidnightOffset];
        public Parameter<bool> OverrideEnabled => (Parameter<bool>)Parameters[DynadimParameters.Override];
        public Parameter<bool> TimeBased => (Parameter<bool>)Parameters[DynadimParameters.TimeBased];
        public Parameter<int> MinDimLevel => (Parameter<int>)Parameters[DynadimParameters.MinDimLevel];
        public ContainerParameter<DynadimScene> Schedule => (ContainerParameter<DynadimScene>)Parameters[DynadimParameters.Schedule];

        #endregion

        /// <summary>
        /// Builds the dictionary before setting any limits or values, because MidnightOffset,
        /// TimeBased, MinDimLevel and OverrideEnabled all index it. TimeBasedType starts as
        /// TimeBased while TimeBased.Value starts false; the type says what is allowed, the value
        /// what is active. With the flag false, StartHour and EndHour use the non-time-based table
        /// entries.
        /// </summary>
        public DynadimmerViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            FillStartOfGraph = true;
            TwBasedType = DynadimTwBased.NotTwBased;
            TimeBasedType = DynadimTimeBased.TimeBased;
            HasOverride = false;
            OverrideHandledByInterfaceSelection = false;
            ClipToMinDimLevel = false;
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(DynadimSceneScheduling.ValidateSchedule);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(DynadimSceneScheduling.NormalizeSchedule);
            InitializeParameterDictionary();
            _enabled = false;
            MaxNumberOfScenes = ConstantTable.vc(4);
            MidnightOffset.Min = ConstantTable.vc(84);
            MidnightOffset.Max = ConstantTable.vc(85);
            MidnightOffset.Value = 0;
            TimeBased.Value = false;
            MinDimLevel.Min = 0;
            MinDimLevel.Max = ConstantTable.vc(86);
            MinDimLevel.Value = 0;
            OverrideEnabled.Value = false;
        }

        /// <summary>
        /// Used only by Clone. It copies every flag, including CopiedFlag, then gives the clone its
        /// own new parameter dictionary before calling base.Copy. Calling base.Copy rather than
        /// this class's Copy means no ViewModelChanged notification is raised for the new object.
        /// </summary>
        private DynadimmerViewModelData(DynadimmerViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            FillStartOfGraph = model.FillStartOfGraph;
            HasFadeTime = model.HasFadeTime;
            HasCctPower = model.HasCctPower;
            HasExtendedFadeTime = model.HasExtendedFadeTime;
            ClipToMinDimLevel = model.ClipToMinDimLevel;
            TimeBasedType = model.TimeBasedType;
            TwBasedType = model.TwBasedType;
            HasOverride = model.HasOverride;
            OverrideHandledByInterfaceSelection = model.OverrideHandledByInterfaceSelection;
            NumberOfScenes = model.NumberOfScenes;
            MaxNumberOfScenes = model.MaxNumberOfScenes;
            CopiedFlag = model.CopiedFlag;
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(DynadimSceneScheduling.ValidateSchedule);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(DynadimSceneScheduling.NormalizeSchedule);
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public override object Clone()
        {
            return new DynadimmerViewModelData(this);
        }

        /// <summary>
        /// Maps each catalog label to its level; ToDictionary throws ArgumentException if two
        /// entries share a label.
        /// </summary>
        public Dictionary<string, int> GetCountryList()
        {
            List<CatalogEntry> countriesStatus = RecordCatalog.CreateRecordList();
            return countriesStatus.ToDictionary(country => country.Label, country => country.Level);
        }

        /// <summary>
        /// Forces the flag off when the model type does not allow time-based mode, then rewrites
        /// scene dates so that sorting follows the chosen mode.
        /// </summary>
        public void InitTimeBasedValue()
        {
            if (TimeBasedType != DynadimTimeBased.TimeBased)
            {
                TimeBased.Value = false;
            }
            // Edits a clone and copies it back at the end, so Schedule is replaced in one step
            // rather than changed scene by scene.
            ContainerParameter<DynadimScene> tmpSchedule = (ContainerParameter<DynadimScene>)Schedule.Clone();
            foreach (DynadimScene itemLoop in tmpSchedule.Parameters)
            {
                if (TimeBased.Value)
                {
                    // Rebuilds every time on day 1 of a fixed year, keeping hour and minute and
                    // dropping seconds, which also pulls scenes that were moved to day 2 back to
                    // day 1.
                    itemLoop.Time.Value = new DateTime(ConstantTable.vc(7), 1, 1, itemLoop.Time.Value.Hour, itemLoop.Time.Value.Minute, 0);
                }
                else
                {
                    DateTime dateTime = itemLoop.Time.Value;
                    // Outside time-based mode, a day-1 scene earlier than StartHour belongs to the
                    // next morning. For example, if StartHour is above 3, a scene at 03:15 on day
                    // 1 becomes 03:15 on day 2, so its DateTime is later than any day-1 time.
                    if (dateTime.Hour >= TIME_BASED_START_HOUR && dateTime.Hour < StartHour && dateTime.Day == 1)
                    {
                        itemLoop.Time.Value = new DateTime(ConstantTable.vc(7), 1, 2, dateTime.Hour, dateTime.Minute, 0);
                    }
                }
            }
            // Sort uses DynadimScene's own ordering before the result replaces Schedule.
            tmpSchedule.Parameters.Sort();
            Schedule.Copy(tmpSchedule);
        }

        /// <summary>
        /// Appends one scene after the current last scene, or starts the schedule at StartHour when
        /// it is empty. The new scene is added at the end and the list is not re-sorted.
        /// </summary>
        public void AddScene()
        {
            DynadimScene newScene = new DynadimScene(TwBasedType, HasExtendedFadeTime);
            if (Schedule.Parameters.Count > 0)
            {
                foreach (DynadimScene item in Schedule.Parameters)
                {
                    // Any existing scene whose CctPower equals the table value is reset to -1
                    // before the new scene is added.
                    if (item.CctPower.Value == ConstantTable.vc(5))
                    {
                        item.CctPower.Value = -1;
                    }
                }
                DynadimScene lastScene = Schedule.Parameters.Last();
                // AddHours can roll the time past midnight into the next day, which matches the
                // day-2 convention used in InitTimeBasedValue.
                newScene.Time.Value = lastScene.Time.Value.AddHours(ConstantTable.abu(0));
                // The modulo wraps the level, so adding the step to a high level restarts near
                // zero instead of exceeding the table limit.
                newScene.DimLevel.Value = Convert.ToInt32(lastScene.DimLevel.Value + ConstantTable.vc(9)) % ConstantTable.vc(86);
            }
            else
            {
                newScene.Time.Value = new DateTime(ConstantTable.vc(7), 1, 1, StartHour, 0, 0);
                // An empty schedule starts at the same table value that the constructor uses as
                // MinDimLevel.Max.
                newScene.DimLevel.Value = ConstantTable.vc(86);
            }
            newScene.FadeTime.Value = 0;
            if (TwBasedType == DynadimTwBased.TwBased)
            {
                newScene.CctPower.Value = -1;
            }
            Schedule.Parameters.Add(newScene);
        }

        /// <summary>
        /// Replaces all scenes with one default scene. It clears a clone instead of building a new
        /// container, so the container's other settings survive the Copy.
        /// </summary>
        public void NewSchedule()
        {
            ContainerParameter<DynadimScene> validatedModel = (ContainerParameter<DynadimScene>)Schedule.Clone();
            validatedModel.Parameters.Clear();
            DynadimScene newScene = new DynadimScene(TwBasedType, HasExtendedFadeTime);
            newScene.Time.Value = new DateTime(ConstantTable.vc(7), 1, 1, ConstantTable.vc(32), 0, 0);
            newScene.DimLevel.Value = ConstantTable.vc(67);
            newScene.FadeTime.Value = 0;
            if (TwBasedType == DynadimTwBased.TwBased)
            {
                newScene.CctPower.Value = -1;
            }
            validatedModel.Parameters.Add(newScene);
            Schedule.Copy(validatedModel);
        }


        /// <summary>
        /// Returns false for null or another type. Enable support and version are always compared,
        /// and the enabled state only on request. The configuration check covers the flags, the
        /// hour range and every parameter except MinDimLevel. HasCctPower is compared only when
        /// this model, not the other one, is TW-based. The &amp;= operator evaluates every
        /// comparison and does not stop at the first mismatch.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            DynadimmerViewModelData otherModelData = other as DynadimmerViewModelData;
            if (otherModelData == null)
            {
                return false;
            }
            bool equals = base.HasEnabled == otherModelData.HasEnabled;
            equals &= this.FeatureVersion == otherModelData.FeatureVersion;
            if (compareEnable)
            {
                equals &= FeatureEnabled == otherModelData.FeatureEnabled;
            }
            if (compareConfiguration)
            {
                if (TwBasedType == DynadimTwBased.TwBased)
                {
                    equals &= HasCctPower == otherModelData.HasCctPower;
                }
                equals &= HasFadeTime == otherModelData.HasFadeTime;
                equals &= TimeBasedType == otherModelData.TimeBasedType;
                equals &= HasOverride == otherModelData.HasOverride;
                equals &= FillStartOfGraph == otherModelData.FillStartOfGraph;
                equals &= StartHour == otherModelData.StartHour;
                equals &= EndHour == otherModelData.EndHour;
                equals &= base.ParametersAreEqualExcept(new List<string>
                {
                    DynadimParameters.MinDimLevel
                }, otherModelData);
            }
            return equals;
        }

        /// <summary>
        /// Throws ArgumentException for other types. Only FillStartOfGraph, TimeBasedType and
        /// HasOverride are taken from the source, together with whatever base.Copy transfers.
        /// HasFadeTime, TwBasedType, NumberOfScenes and CopiedFlag keep their current values. The
        /// change notification is raised after the copy has finished.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            DynadimmerViewModelData data = model as DynadimmerViewModelData;
            if (data == null)
            {
                throw new ArgumentException(StringTable.uz(26175));
            }
            FillStartOfGraph = data.FillStartOfGraph;
            TimeBasedType = data.TimeBasedType;
            HasOverride = data.HasOverride;
            base.Copy(data);
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Compares configuration flags and the hour range only, not parameter values or the
        /// enabled state. As in EqualsViewModelFromDevice, HasCctPower counts only when this model
        /// is TW-based.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            DynadimmerViewModelData otherModelData = other as DynadimmerViewModelData;
            if (otherModelData == null)
            {
                return false;
            }
            bool equalsResult;
            if (TwBasedType == DynadimTwBased.TwBased)
            {
                equalsResult = HasFadeTime == otherModelData.HasFadeTime
                    && HasCctPower == otherModelData.HasCctPower
                    && TimeBasedType == otherModelData.TimeBasedType
                    && HasOverride == otherModelData.HasOverride;
            }
            else
            {
                equalsResult = HasFadeTime == otherModelData.HasFadeTime
                    && TimeBasedType == otherModelData.TimeBasedType
                    && HasOverride == otherModelData.HasOverride;
            }
            equalsResult = equalsResult && FillStartOfGraph == otherModelData.FillStartOfGraph;
            equalsResult = equalsResult && StartHour == otherModelData.StartHour;
            equalsResult = equalsResult && EndHour == otherModelData.EndHour;
            return equalsResult;
        }

        /// <summary>
        /// Replaces the whole dictionary with five fresh entries; Schedule starts empty, so the
        /// first AddScene takes its empty-schedule branch. The method is sealed, so the calls from
        /// both constructors cannot reach a subclass override.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            base.Parameters = new Dictionary<string, Parameter>
            {
                {
                    DynadimParameters.MidnightOffset,
                    new Parameter<int>(DynadimParameters.MidnightOffset, Strings.LocalizedString01, true, (ulong)ConstantTable.vc(5), false)
                    {
                        Unit = FeatureGenericStrings.ViewModel_Minutes
                    }
                },
                {
                    DynadimParameters.TimeBased,
                    new Parameter<bool>(DynadimParameters.TimeBased, Strings.LocalizedString09, true, (ulong)ConstantTable.vc(5), false)
                },
                {
                    DynadimParameters.MinDimLevel,
                    new Parameter<int>(DynadimParameters.MinDimLevel, Strings.LocalizedString02, true, (ulong)ConstantTable.vc(5), false)
                    {
                        Unit = FeatureGenericStrings.ViewModel_Percentage
                    }
                },
                {
                    DynadimParameters.Schedule,
                    new ContainerParameter<DynadimScene>(DynadimParameters.Schedule, "")
                },
                {
                    DynadimParameters.Override,
                    new Parameter<bool>(DynadimParameters.Override, Strings.LocalizedString03, true, (ulong)ConstantTable.vc(5), false)
                }
            };
        }
    }
}
