/*
 * Holds one numbered operating mode of a lighting feature as a view model whose settings all live
 * in a string-keyed parameter dictionary. The typed properties cast entries from that dictionary,
 * so the dictionary must exist before any of them is read. Ranges for the parameters come from the
 * keys of shared defaults tables, while values come from a device-specific defaults source through
 * LoadModeDefaults. The FullFunctionality flag decides which parameters and how many groups take
 * part in equality checks against data read back from a device. Cloning and copying rebuild the
 * dictionary and then copy values through the base class.
 */
using FeatureActiLume.ViewModelDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureGenerics;
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// A mode view model with its parameter dictionary, range setup, defaults loading and the
    /// equality rules used to decide whether a device holds different data.
    /// </summary>
    public class ActiLumeModeViewModelData : FeatureViewModelWithFullFunctionality
    {
        private const int NUMBER_OF_MODES = 16;
        /// <summary>
        /// Group counts used by HandleGroupDataEqualComparison: 5 groups are compared with full
        /// functionality, 3 without.
        /// </summary>
        private const int NUMBER_OF_GROUPS = 5;
        private const int NUMBER_OF_LIMITED_GROUPS = 3;

        /// <summary>
        /// Builds the dictionary first and only then sets ranges, because every property used below
        /// casts an entry out of Parameters and would fail before InitializeParameterDictionary
        /// runs.
        /// </summary>
        public ActiLumeModeViewModelData(string featureId, string readableName, int mode, bool fullFunctionality, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            //Disable manipulation of feature enabled.
            HasEnabled = false;

            //Initialize the mode.
            Mode = mode;

            //Initialize full functionality.
            FullFunctionality = fullFunctionality;

            //Initialize the parameter dictionary
            InitializeParameterDictionary();

            //Initialize the min/max values of the parameters.
            Dictionary<int, string> holdTimerValues = ViewModelDefaults.ActiLumeModeViewModelDefaults.HoldTimerValues;
            // Each range is the smallest and largest key of its defaults table, so a table keyed
            // 1, 2, 5 gives Min 1 and Max 5 even though 3 and 4 are not keys; an empty table makes
            // Min() throw InvalidOperationException.
            HoldTimer.Min = holdTimerValues.Keys.Min();
            HoldTimer.Max = holdTimerValues.Keys.Max();
            Dictionary<int, string> prolongTimerValues = ViewModelDefaults.ActiLumeModeViewModelDefaults.ProlongTimerValues;
            ProlongTimer.Min = prolongTimerValues.Keys.Min();
            ProlongTimer.Max = prolongTimerValues.Keys.Max();
            Dictionary<int, string> smartTimerValues = ViewModelDefaults.ActiLumeModeViewModelDefaults.SmartTimerValues;
            SmartTimer.Min = smartTimerValues.Keys.Min();
            SmartTimer.Max = smartTimerValues.Keys.Max();
            Dictionary<int, string> graceFadingValues = ViewModelDefaults.ActiLumeModeViewModelDefaults.GraceTimerValues;
            GraceTimer.Min = graceFadingValues.Keys.Min();
            GraceTimer.Max = graceFadingValues.Keys.Max();
            Dictionary<int, string> lightStatusValues = ViewModelDefaults.ActiLumeModeViewModelDefaults.LightStatusValues;
            LightStatus.Min = lightStatusValues.Keys.Min();
            LightStatus.Max = lightStatusValues.Keys.Max();
            Dictionary<int, string> backgroundLevels = ViewModelDefaults.ActiLumeModeViewModelDefaults.BackgroundLevels;
            ProlongTimeBackgroundLevel.Min = backgroundLevels.Keys.Min();
            ProlongTimeBackgroundLevel.Max = backgroundLevels.Keys.Max();
            Dictionary<int, string> retentionTimes = ViewModelDefaults.ActiLumeModeViewModelDefaults.RetentionTimes;
            RetentionTime.Min = retentionTimes.Keys.Min();
            RetentionTime.Max = retentionTimes.Keys.Max();
            // Both linking containers share one range, taken from the keys of the linking options
            // table.
            var linkingValues = ViewModelDefaults.ActiLumeModeViewModelDefaults.LinkingOptions;
            int minVal = linkingValues.Keys.Min();
            int maxVal = linkingValues.Keys.Max();
            int index;
            // Walks every entry the dictionary created, so the range follows the container sizes
            // set in InitializeParameterDictionary.
            for (index = 0; index < ModeBasedLinkingValues.Parameters.Count; index++)
            {
                ModeBasedLinkingValues.Parameters[index].Min = minVal;
                ModeBasedLinkingValues.Parameters[index].Max = maxVal;
            }
            for (index = 0; index < GroupBasedLinkingValues.Parameters.Count; index++)
            {
                GroupBasedLinkingValues.Parameters[index].Min = minVal;
                GroupBasedLinkingValues.Parameters[index].Max = maxVal;
            }

            //Add validation.
            ValidateModelDelegate = ActiLumeModeValidator.ValidateModeData;
            // ValidateModelDelegate and CorrectModelDelegate point at different validator methods,
            // ValidateModeData and Validate.
            CorrectModelDelegate = ActiLumeModeValidator.Validate;
        }

        /// <summary>
        /// Copy constructor used by Clone; it repeats the delegate setup and builds a fresh
        /// dictionary so the copy gets its own parameter objects before base.Copy fills them from
        /// the source.
        /// </summary>
        private ActiLumeModeViewModelData(ActiLumeModeViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            //FeatureId, readableName, featureVersion passed to base constructor.
            Mode = model.Mode;

            //We must assign the ViewModel parameters afterwards
            FullFunctionality = model.FullFunctionality;

            //Add validation.
            ValidateModelDelegate = ActiLumeModeValidator.ValidateModeData;
            CorrectModelDelegate = ActiLumeModeValidator.Validate;

            //Initialize the parameter dictionary.
            InitializeParameterDictionary();

            //Copy ViewModel base parameters.
            base.Copy(model);
        }

        #region Public members

        //This class is a mode, therefore we need to know what mode it is.
        public int Mode { get; private set; }

        /// <summary>
        /// Each property looks the parameter up on every read and casts it; a missing key throws
        /// KeyNotFoundException, and an entry of another type throws InvalidCastException.
        /// </summary>
        public Parameter<int> HoldTimer => (Parameter<int>)Parameters[ActiLumeModeParameters.HoldTimer];
        public Parameter<int> ProlongTimer => (Parameter<int>)Parameters[ActiLumeModeParameters.ProlongTimer];
        public Parameter<int> SmartTimer => (Parameter<int>)Parameters[ActiLumeModeParameters.SmartTimer];
        public Parameter<int> GraceTimer => (Parameter<int>)Parameters[ActiLumeModeParameters.GraceTimer];
        public Parameter<int> LightStatus => (Parameter<int>)Parameters[ActiLumeModeParameters.LightStatus];
        public Parameter<int> ProlongTimeBackgroundLevel => (Parameter<int>)Parameters[ActiLumeModeParameters.ProlongTimeBackgroundLevel];
        public Parameter<bool> GraceFading => (Parameter<bool>)Parameters[ActiLumeModeParameters.GraceFading];
        public Parameter<int> RetentionTime => (Parameter<int>)Parameters[ActiLumeModeParameters.RetentionTime];
        /// <summary>
        /// One ActiLumeModeGroupData per group index, built in InitializeParameterDictionary.
        /// </summary>
        public ContainerParameter<ActiLumeModeGroupData> GroupData => (ContainerParameter<ActiLumeModeGroupData>)Parameters[ActiLumeModeParameters.GroupData];
        public ContainerParameter<Parameter<int>> ModeBasedLinkingValues => (ContainerParameter<Parameter<int>>)Parameters[ActiLumeModeParameters.ModeBasedLinking];
        public ContainerParameter<Parameter<int>> GroupBasedLinkingValues => (ContainerParameter<Parameter<int>>)Parameters[ActiLumeModeParameters.GroupBasedLinking];
        #endregion

        #region ViewModel required functions

        /// <summary>
        /// Goes through the private copy constructor, so the clone has its own dictionary rather
        /// than sharing the source's parameters.
        /// </summary>
        public override object Clone()
        {
            return new ActiLumeModeViewModelData(this);
        }

        /// <summary>
        /// Returns false for null or for any model of another type; otherwise it combines every
        /// check with &amp;= so all comparisons run even after one has failed.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            ActiLumeModeViewModelData otherViewModel = other as ActiLumeModeViewModelData;

            if (otherViewModel != null)
            {
                bool equal = true;

                //Compare all parameters.
                equal &= HasEnabled == otherViewModel.HasEnabled;

                equal &= Mode == otherViewModel.Mode;

                equal &= FullFunctionality == otherViewModel.FullFunctionality;

                // The enabled state takes part only when the caller asks for it.
                if (compareEnable)
                {
                    equal &= FeatureEnabled == otherViewModel.FeatureEnabled;
                }

                equal &= FeatureVersion == otherViewModel.FeatureVersion; // Include Version in comparison when checking if data is changed to determine if we need to resend data

                // Parameter values are compared only on request; with compareConfiguration false,
                // two models that differ only in their settings still count as equal.
                if (compareConfiguration)
                {
                    //We are not interested in comparing the unchangeable parameters.
                    equal &= HandleEqualComparison(otherViewModel);
                }

                return equal;
            }

            return false;
        }

        /// <summary>
        /// Requires a model of this exact type and otherwise throws ArgumentException; Mode and
        /// FullFunctionality are set before base.Copy, and the change notification is raised only
        /// after all values are in place.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            //Copy ViewModel specific properties.
            ActiLumeModeViewModelData viewModel = model as ActiLumeModeViewModelData;

            if (viewModel != null)
            {
                Mode = viewModel.Mode;
                FullFunctionality = viewModel.FullFunctionality;

                //Copy base properties.
                base.Copy(viewModel);

                InvokeViewModelChanged(false);
            }
            else
            {
                throw new ArgumentException("The \"model\" is not of correct type \"ActiLumeViewModelData\". Therefore it can't be copied");
            }
        }

        /// <summary>
        /// Matches on FullFunctionality and Mode alone, ignoring every parameter value; for
        /// example, two mode 3 models with full functionality are equal even if their timers
        /// differ.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            ActiLumeModeViewModelData otherViewModel = other as ActiLumeModeViewModelData;

            if (otherViewModel != null)
            {
                if (FullFunctionality == otherViewModel.FullFunctionality)
                {
                    return Mode == otherViewModel.Mode;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces Parameters with a new dictionary each time it runs, so parameter objects held
        /// from before the call no longer belong to this model.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            //To generate group based linking parameters.
            ContainerParameter<ActiLumeModeGroupData> groupData = new ContainerParameter<ActiLumeModeGroupData>(ActiLumeModeParameters.GroupData, Strings.LocalizedText021);
            // Adds one group entry per group index up to BoundaryIndex; labels use i + 1, so index
            // 0 is shown as group 1.
            for (int i = (int)ActiLumeGroupIndex.GroupAIndex; i < (int)ActiLumeGroupIndex.BoundaryIndex; ++i)
            {
                groupData.Parameters.Add(new ActiLumeModeGroupData(ActiLumeModeParameters.GroupModeValue, string.Format(Strings.LocalizedText022, (i + 1))));
            }

            ContainerParameter<Parameter<int>> modeBasedLinkingValues = new ContainerParameter<Parameter<int>>(ActiLumeModeParameters.ModeBasedLinking, Strings.LocalizedText027);
            // The currently selected Mode is represented by the first element (index 0), i.e. the mode to the left of the '-' char depicts which mode the list is valid for.
            for (int i = (int)ActiLumeModeIndex.FreeIndex; i < (int)ActiLumeModeIndex.BoundaryIndex; ++i)
            {
                // One linking entry per mode index, labelled with the one-based mode number.
                modeBasedLinkingValues.Parameters.Add(new Parameter<int>(ActiLumeModeParameters.ModeBasedLinkingValue, string.Format(Strings.LocalizedText028, (i + 1)), true, (ulong)ActiLumeParameterSendPriority.Priority1, false));
            }

            // The group-based linking container always holds exactly two entries, each with its
            // own label.
            ContainerParameter<Parameter<int>> groupBasedLinkingValues = new ContainerParameter<Parameter<int>>(ActiLumeModeParameters.GroupBasedLinking, Strings.LocalizedText020);
            groupBasedLinkingValues.Parameters.Add(new Parameter<int>(ActiLumeModeParameters.GroupBasedLinkingValue, Strings.LocalizedText012, true, (ulong)ActiLumeParameterSendPriority.Priority1, false));
            groupBasedLinkingValues.Parameters.Add(new Parameter<int>(ActiLumeModeParameters.GroupBasedLinkingValue, Strings.LocalizedText033, true, (ulong)ActiLumeParameterSendPriority.Priority1, false));

            // The timers share one send priority; GraceTimer is in seconds and
            // ProlongTimeBackgroundLevel in percent, while the other timed values are in minutes.
            Parameters = new Dictionary<string, Parameter>
        {
            { ActiLumeModeParameters.HoldTimer, new Parameter<int>(ActiLumeModeParameters.HoldTimer, "", true, (ulong) ActiLumeParameterSendPriority.Priority1, false){ Unit=FeatureGenericStrings.ViewModel_Minutes} },
            { ActiLumeModeParameters.ProlongTimer, new Parameter<int>(ActiLumeModeParameters.ProlongTimer, "", true, (ulong)ActiLumeParameterSendPriority.Priority1, false){Unit=FeatureGenericStrings.ViewModel_Minutes} },
            { ActiLumeModeParameters.SmartTimer, new Parameter<int>(ActiLumeModeParameters.SmartTimer, "", true , (ulong) ActiLumeParameterSendPriority.Priority1, false){Unit=FeatureGenericStrings.ViewModel_Minutes} },
            { ActiLumeModeParameters.GraceTimer, new Parameter<int>(ActiLumeModeParameters.GraceTimer, "", true, (ulong) ActiLumeParameterSendPriority.Priority1, false){Unit=FeatureGenericStrings.ViewModel_Seconds } },
            { ActiLumeModeParameters.LightStatus, new Parameter<int>(ActiLumeModeParameters.LightStatus, "", true, (ulong) ActiLumeParameterSendPriority.Priority1, false) },
            { ActiLumeModeParameters.ProlongTimeBackgroundLevel, new Parameter<int>(ActiLumeModeParameters.ProlongTimeBackgroundLevel, "", true, (ulong) ActiLumeParameterSendPriority.Priority1, false){Unit=FeatureGenericStrings.ViewModel_Percentage} },
            { ActiLumeModeParameters.RetentionTime, new Parameter<int>(ActiLumeModeParameters.RetentionTime, "", true, (ulong)ActiLumeParameterSendPriority.Priority1, false){Unit=FeatureGenericStrings.ViewModel_Minutes} },
            { ActiLumeModeParameters.GraceFading, new Parameter<bool>(ActiLumeModeParameters.GraceFading, "", true, (ulong) ActiLumeParameterSendPriority.Priority1, false) },
            { ActiLumeModeParameters.GroupData, groupData },
            { ActiLumeModeParameters.ModeBasedLinking,modeBasedLinkingValues},
            { ActiLumeModeParameters.GroupBasedLinking,groupBasedLinkingValues}
        };
        }
        #endregion
        #region private members
        /// <summary>
        /// Fills every parameter from the defaults source for this model's Mode, so Mode must
        /// already be set and the dictionary built before this is called.
        /// </summary>
        internal void LoadModeDefaults(IActiLumeModeDeviceSpecificDefaults modeDefaults)
        {
            //Set to mode defaults.
            HoldTimer.Value = modeDefaults.GetHoldTimer(Mode);
            ProlongTimer.Value = modeDefaults.GetProlongTimer(Mode);
            SmartTimer.Value = modeDefaults.GetSmartTimer(Mode);
            GraceTimer.Value = modeDefaults.GetGraceTimer(Mode);
            LightStatus.Value = modeDefaults.GetLightStatus(Mode);
            ProlongTimeBackgroundLevel.Value = modeDefaults.GetBackgroundLevel(Mode);
            RetentionTime.Value = modeDefaults.GetRetentionTime(Mode);
            GraceFading.Value = modeDefaults.GetGraceFading(Mode);
            //Group > based group linking capable of linking several groups together (chain) to three groups. 
            //I.e. Group_0->Group_1, Group_1->Group_2.
            int[] groupBasedLinkingValues = modeDefaults.GetGroupBasedLinkingValues(Mode);
            // Copies as many values as the defaults array holds, starting at Satellite1Index; an
            // array longer than the two-entry container throws ArgumentOutOfRangeException, and a
            // shorter one leaves the remaining entries unchanged.
            for (int index = (int)ActiLumeSatelliteIndex.Satellite1Index; index < groupBasedLinkingValues.Length; index++)
            {
                GroupBasedLinkingValues.Parameters[index].Value = groupBasedLinkingValues[index];
            }
            //Mode > based group linking capable of linking different modes between groups.
            //i.e.
            // GROUP_A GROUP_B GROUP_C
            //  1        1       1                             (Generic mode)
            //  2        1       1
            //  3        1       3                             (Smart mode->Stay on mode)
            //
            int[] modeBasedLinkingValues = modeDefaults.GetModeBasedLinkingValues(Mode);
            // Same rule as the group-based loop: the defaults array must not be longer than the
            // mode-based container, which has one entry per mode index.
            for (int index = (int)ActiLumeModeIndex.FreeIndex; index < modeBasedLinkingValues.Length; index++)
            {
                ModeBasedLinkingValues.Parameters[index].Value = modeBasedLinkingValues[index];
            }

            //One element in each leg per mode.
            for (int groupIndex = (int)ActiLumeGroupIndex.GroupAIndex; groupIndex < (int)ActiLumeGroupIndex.BoundaryIndex; groupIndex++)
            {
                // Every group up to BoundaryIndex gets its defaults here, even though equality
                // checks may look at fewer groups.
                GroupData.Parameters[groupIndex].OccupancyMode.Value = modeDefaults.GetOccupancyMode(Mode, groupIndex);
                GroupData.Parameters[groupIndex].DaylightOverride.Value = modeDefaults.GetDaylightOverride(Mode, groupIndex);
                GroupData.Parameters[groupIndex].DaylightRegulation.Value = modeDefaults.GetDaylightRegulation(Mode, groupIndex);
                GroupData.Parameters[groupIndex].DaylightSwitching.Value = modeDefaults.GetDaylightSwitching(Mode, groupIndex);
                GroupData.Parameters[groupIndex].ActivateDaylightRegulation.Value = modeDefaults.GetActivateDaylightRegulation(Mode, groupIndex);
                GroupData.Parameters[groupIndex].DaylightOffset.Value = modeDefaults.GetDaylightRegulationOffset(Mode, groupIndex);
            }
        }

        /// <summary>
        /// Compares the settings in two tiers: the hold, prolong and smart timers, light status and
        /// background level are always compared, and the remaining mode values join only when this
        /// model has full functionality.
        /// </summary>
        private bool HandleEqualComparison(ActiLumeModeViewModelData otherViewModel)
        {
            bool equal = true;

            //Compare all parameters.
            equal &= HoldTimer.Equals(otherViewModel.HoldTimer);
            equal &= ProlongTimer.Equals(otherViewModel.ProlongTimer);
            equal &= SmartTimer.Equals(otherViewModel.SmartTimer);
            equal &= LightStatus.Equals(otherViewModel.LightStatus);
            equal &= ProlongTimeBackgroundLevel.Equals(otherViewModel.ProlongTimeBackgroundLevel);

            // Uses this model's flag only; the other model's FullFunctionality is checked
            // separately in EqualsViewModelFromDevice.
            if (FullFunctionality)
            {
                equal &= GraceTimer.Equals(otherViewModel.GraceTimer);
                equal &= RetentionTime.Equals(otherViewModel.RetentionTime);
                equal &= GraceFading.Equals(otherViewModel.GraceFading);

                // Reads the other model's list at each index of this model's list, so both lists
                // are expected to have the same length.
                for (int index = (int)ActiLumeModeIndex.FreeIndex; index < ModeBasedLinkingValues.Parameters.Count; index++)
                {
                    equal &= ModeBasedLinkingValues.Parameters[index].Equals(otherViewModel.ModeBasedLinkingValues.Parameters[index]);
                }
            }

            // Group data and group-based linking are compared whatever the functionality level.
            equal &= HandleGroupDataEqualComparison(otherViewModel);

            // Starts at Satellite1Index, the same start used when defaults are loaded into this
            // container.
            for (int index = (int)ActiLumeSatelliteIndex.Satellite1Index; index < GroupBasedLinkingValues.Parameters.Count; index++)
            {
                equal &= GroupBasedLinkingValues.Parameters[index].Equals(otherViewModel.GroupBasedLinkingValues.Parameters[index]);
            }

            return equal;
        }

        /// <summary>
        /// Compares per-group settings over a prefix of the group list whose length depends on
        /// FullFunctionality.
        /// </summary>
        private bool HandleGroupDataEqualComparison(ActiLumeModeViewModelData viewModel)
        {
            int numberOfGroupParameters = GroupData.Parameters.Count;
            int numberOfOtherGroupParameters = viewModel.GroupData.Parameters.Count;

            // Make sure number of GroupData parameters matches before proceeding
            if (numberOfGroupParameters != numberOfOtherGroupParameters)
            {
                return false;
            }

            bool isEqual = true;
            // With full functionality, groups below index 5 are compared; without it only those
            // below 3, so differences in groups 3 and 4 are ignored.
            int numberOfComparedGroups = FullFunctionality ? NUMBER_OF_GROUPS : NUMBER_OF_LIMITED_GROUPS;

            // A list shorter than the required count returns false rather than reading past its
            // end.
            if (GroupData.Parameters.Count < numberOfComparedGroups)
            {
                return false;
            }

            // Runs from GroupAIndex up to the count chosen above, and &= keeps every comparison
            // running after a mismatch.
            for (int index = (int)ActiLumeGroupIndex.GroupAIndex;
                index < numberOfComparedGroups;
                index++)
            {
                ActiLumeModeGroupData groupData = GroupData.Parameters[index];
                ActiLumeModeGroupData otherGroupData = viewModel.GroupData.Parameters[index];

                isEqual &= groupData.OccupancyMode.Equals(otherGroupData.OccupancyMode);
                isEqual &= groupData.DaylightOffset.Equals(otherGroupData.DaylightOffset);
                isEqual &= groupData.DaylightOverride.Equals(otherGroupData.DaylightOverride);
                isEqual &= groupData.DaylightSwitching.Equals(otherGroupData.DaylightSwitching);
                isEqual &= groupData.DaylightRegulation.Equals(otherGroupData.DaylightRegulation);

                // ActivateDaylightRegulation is checked only with full functionality; the other
                // five group settings are always compared.
                if (FullFunctionality)
                {
                    isEqual &= groupData.ActivateDaylightRegulation.Equals(otherGroupData.ActivateDaylightRegulation);
                }
            }

            return isEqual;
        }

        #endregion
    }
}
