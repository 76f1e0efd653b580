using FeatureGenerics.Feature;
using static FeatureGenerics.Validator.ViewModelValidator;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;


namespace FeatureDali102
{
    /// <summary>
    /// Editable settings model for one DALI Part 102 control gear unit. Every setting lives in
    /// Parameters under a FeatureSet.Dali102 key. The typed properties below only cast those
    /// entries, so the dictionary and the property types must stay in step.
    /// </summary>
    public class Dali102ViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public Dali102ViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // This feature exposes no enable switch of its own.
            HasEnabled = false;
            // Repair and validation are the Dali102ModelValidator rules. The copy constructor
            // assigns the same pair so clones validate the same way.
            CorrectModelDelegate = Dali102ModelValidator.RepairModel;
            ValidateModelDelegate = Dali102ModelValidator.ValidateModel;

            // The dictionary has to exist before the defaults are set, because every typed
            // property reads from it.
            InitializeParameterDictionary();
            InitializeParameterDefaults();
        }

        /// <summary>
        /// Ctor to instantiate a similar model to this one
        /// </summary>
        /// <param name="model"></param>
        private Dali102ViewModelData(Dali102ViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = Dali102ModelValidator.ValidateModel;
            CorrectModelDelegate = Dali102ModelValidator.RepairModel;

            // The Is* flags are not parameters, so base.Copy does not carry them. Each one is
            // copied by hand here, and any new flag must be added to this list.
            IsReadingDuringPartialWrite = model.IsReadingDuringPartialWrite;
            IsPartialWrite = model.IsPartialWrite;

            IsPowerOnLevel = model.IsPowerOnLevel;
            IsSystemFailureLevel = model.IsSystemFailureLevel;
            IsMinLevel = model.IsMinLevel;

            IsMaxLevel = model.IsMaxLevel;
            IsFadeRate = model.IsFadeRate;
            IsFadeTime = model.IsFadeTime;

            IsExtendedFadeTimeBase = model.IsExtendedFadeTimeBase;
            IsExtendedFadeTimeMultiplier = model.IsExtendedFadeTimeMultiplier;
            IsShortAddress = model.IsShortAddress;

            IsOperatingMode = model.IsOperatingMode;
            IsGearGroups = model.IsGearGroups;
            IsScene0 = model.IsScene0;

            IsScene1 = model.IsScene1;
            IsScene2 = model.IsScene2;
            IsScene3 = model.IsScene3;

            IsScene4 = model.IsScene4;
            IsScene5 = model.IsScene5;
            IsScene6 = model.IsScene6;

            IsScene7 = model.IsScene7;
            IsScene8 = model.IsScene8;
            IsScene9 = model.IsScene9;

            IsScene10 = model.IsScene10;
            IsScene11 = model.IsScene11;
            IsScene12 = model.IsScene12;

            IsScene13 = model.IsScene13;
            IsScene14 = model.IsScene14;
            IsScene15 = model.IsScene15;

            // The dictionary must be rebuilt before base.Copy so the copied values have fresh
            // Parameter objects to land in. Defaults are not applied because the copy overwrites
            // them.
            InitializeParameterDictionary();
            base.Copy(model);
        }
        /// <summary>
        /// Power on level. DALI Part 102 – Table 7.
        /// </summary>
        public Parameter<byte> PowerOnLevel
        {
            // The cast needs the entry to be a Parameter<byte>. An entry of another type throws
            // InvalidCastException here.
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.PowerOnLevel]; }
        }

        /// <summary>
        /// System failure level. DALI Part 102 – Table 6.
        /// </summary>
        public Parameter<byte> SystemFailureLevel
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.SystemFailureLevel]; }
        }

        /// <summary>
        /// Minimum level. DALI Part 102 – Table 5.
        /// </summary>
        public Parameter<byte> MinLevel
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.MinLevel]; }
        }

        /// <summary>
        /// Max level. DALI Part 102 – Table 3
        /// </summary>
        public Parameter<byte> MaxLevel
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.MaxLevel]; }
        }

        /// <summary>
        /// Fade rate.  DALI Part 102 – Table 1.
        /// </summary>
        public Parameter<byte> FadeRate
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.FadeRate]; }
        }

        /// <summary>
        /// Fade time. DALI Part 102 – Table 2.
        /// </summary>
        public Parameter<byte> FadeTime
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.FadeTime]; }
        }

        /// <summary>
        /// Extended fade time base. DALI Part 102 – Table 4.
        /// </summary>
        public Parameter<byte> ExtendedFadeTimeBase
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.ExtendedFadeTimeBase]; }
        }

        /// <summary>
        /// Extended fade time multiplier. DALI Part 102 – Table 4.
        /// </summary>
        public Parameter<byte> ExtendedFadeTimeMultiplier
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.ExtendedFadeTimeMultiplier]; }
        }

        /// <summary>
        /// Short address. DALI Part 102 – Table 8.
        /// </summary>
        public Parameter<byte> ShortAddress
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.ShortAddress]; }
        }

        /// <summary>
        /// Operating mode. DALI Part 102 – Table 9.
        /// </summary>
        public Parameter<byte> OperatingMode
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.OperatingMode]; }
        }

        /// <summary>
        /// Gear group 0.
        /// </summary>
        public bool GearGroup0
        {
            // Reads and writes bit 0 of GearGroups, so changes here show up in the GearGroups
            // parameter.
            get { return CheckGearGroup(0); }
            set { SetGearGroup(value, 0); }
        }

        /// <summary>
        /// Gear group 1.
        /// </summary>
        public bool GearGroup1
        {
            get { return CheckGearGroup(1); }
            set { SetGearGroup(value, 1);}
        }

        /// <summary>
        /// Gear group 2.
        /// </summary>
        public bool GearGroup2
        {
            get { return CheckGearGroup(2); }
            set { SetGearGroup(value, 2); }
        }

        /// <summary>
        /// Gear group 3.
        /// </summary>
        public bool GearGroup3
        {
            get { return CheckGearGroup(3); }
            set { SetGearGroup(value, 3); }
        }

        /// <summary>
        /// Gear group 4.
        /// </summary>
        public bool GearGroup4
        {
            get { return CheckGearGroup(4); }
            set { SetGearGroup(value, 4); }
        }

        /// <summary>
        /// Gear group 5.
        /// </summary>
        public bool GearGroup5
        {
            get { return CheckGearGroup(5); }
            set { SetGearGroup(value, 5); }
        }

        /// <summary>
        /// Gear group 6.
        /// </summary>
        public bool GearGroup6
        {
            get { return CheckGearGroup(6); }
            set { SetGearGroup(value, 6); }
        }

        /// <summary>
        /// Gear group 7.
        /// </summary>
        public bool GearGroup7
        {
            get { return CheckGearGroup(7); }
            set { SetGearGroup(value, 7); }
        }

        /// <summary>
        /// Gear group 8.
        /// </summary>
        public bool GearGroup8
        {
            get { return CheckGearGroup(8); }
            set { SetGearGroup(value, 8); }
        }

        /// <summary>
        /// Gear group 9.
        /// </summary>
        public bool GearGroup9
        {
            get { return CheckGearGroup(9); }
            set { SetGearGroup(value, 9); }
        }

        /// <summary>
        /// Gear group 10.
        /// </summary>
        public bool GearGroup10
        {
            get { return CheckGearGroup(10); }
            set { SetGearGroup(value, 10); }
        }

        /// <summary>
        /// Gear group 11.
        /// </summary>
        public bool GearGroup11
        {
            get { return CheckGearGroup(11); }
            set { SetGearGroup(value, 11); }
        }

        /// <summary>
        /// Gear group 12.
        /// </summary>
        public bool GearGroup12
        {
            get { return CheckGearGroup(12); }
            set { SetGearGroup(value, 12); }
        }

        /// <summary>
        /// Gear group 13.
        /// </summary>
        public bool GearGroup13
        {
            get { return CheckGearGroup(13); }
            set { SetGearGroup(value, 13); }
        }

        /// <summary>
        /// Gear group 14.
        /// </summary>
        public bool GearGroup14
        {
            get { return CheckGearGroup(14); }
            set { SetGearGroup(value, 14); }
        }

        /// <summary>
        /// Gear group 15.
        /// </summary>
        public bool GearGroup15
        {
            get { return CheckGearGroup(15); }
            set { SetGearGroup(value, 15); }
        }

        /// <summary>
        /// Simulated status for gear groups. Values are copied from main parameter group property.
        /// </summary>
        public ParameterStatus GearGroupsStatus
        {
            // The 16 group flags have no status of their own, so they report the status of the
            // shared GearGroups parameter.
            get { return GearGroups.Status; }
        }

        /// <summary>
        /// Simulated status message for gear groups Values are copied from main parameter group property.
        /// </summary>
        public string GearGroupsStatusMessage
        {
            // Same source as GearGroupsStatus, so both always describe the same mask.
            get { return GearGroups.StatusMessage; }
        }

        /// <summary>
        /// Scene 0 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene0
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene0]; }
        }

        /// <summary>
        /// Scene 1 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene1
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene1]; }
            
        }

        /// <summary>
        /// Scene 2 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene2
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene2]; }
        }

        /// <summary>
        /// Scene 3 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene3
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene3]; }
        }

        /// <summary>
        /// Scene 4 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene4
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene4]; }
        }

        /// <summary>
        /// Scene 5 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene5
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene5]; }
        }

        /// <summary>
        /// Scene 6 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene6
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene6]; }
        }

        /// <summary>
        /// Scene 7 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene7
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene7]; }
        }

        /// <summary>
        /// Scene 8 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene8
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene8]; }
        }

        /// <summary>
        /// Scene 9 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene9
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene9]; }
        }

        /// <summary>
        /// Scene 10 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene10
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene10]; }
        }

        /// <summary>
        /// Scene 11 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene11
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene11]; }
        }

        /// <summary>
        /// Scene 12 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene12
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene12]; }
        }

        /// <summary>
        /// Scene 13 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene13
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene13]; }
        }

        /// <summary>
        /// Scene 14 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene14
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene14]; }
        }

        /// <summary>
        /// Scene 15 level. DALI part 102 - Table 15.
        /// </summary>
        public Parameter<byte> Scene15
        {
            get { return (Parameter<byte>)this.Parameters[FeatureSet.Dali102.Scene15]; }
        }

        /// <summary>
        /// Parameter represents a bit mask and holds information for all 16 gear groups the device could be assigned to.
        /// </summary>
        public Parameter<ushort> GearGroups
        {
            // The only ushort parameter here. Bit n is group n, so 0x0005 means groups 0 and 2.
            get { return (Parameter<ushort>)Parameters[FeatureSet.Dali102.GearGroups]; }
        }
        /// <summary>
        /// Plain flags kept outside Parameters. They are not part of base.Copy or the parameter
        /// comparison.
        /// </summary>
        public bool IsReadingDuringPartialWrite { get; set; }
        public bool IsPartialWrite { get; set; }
        public bool IsPowerOnLevel { get; set; }
        public bool IsSystemFailureLevel { get; set; }
        public bool IsMinLevel { get; set; }
        public bool IsMaxLevel { get; set; }
        public bool IsFadeRate { get; set; }
        public bool IsFadeTime { get; set; }
        public bool IsExtendedFadeTimeBase { get; set; }
        public bool IsExtendedFadeTimeMultiplier { get; set; }
        public bool IsShortAddress { get; set; }
        public bool IsOperatingMode { get; set; }
        public bool IsGearGroups { get; set; }
        public bool IsScene0 { get; set; }
        public bool IsScene1 { get; set; }
        public bool IsScene2 { get; set; }
        public bool IsScene3 { get; set; }
        public bool IsScene4 { get; set; }
        public bool IsScene5 { get; set; }
        public bool IsScene6 { get; set; }
        public bool IsScene7 { get; set; }
        public bool IsScene8 { get; set; }
        public bool IsScene9 { get; set; }
        public bool IsScene10 { get; set; }
        public bool IsScene11 { get; set; }
        public bool IsScene12 { get; set; }
        public bool IsScene13 { get; set; }
        public bool IsScene14 { get; set; }
        public bool IsScene15 { get; set; }
        public ParameterStatus SceneParameterStatus()
        {
            // Scene entries are picked by their Name containing "Scene", not by key. Any parameter
            // whose name holds that text is counted. The result is Error if any of them is in
            // Error, otherwise Committed, even when none are found.
            return Parameters.Where(keyValuePair => keyValuePair.Value.Name.Contains("Scene")).Any(keyValuePair => keyValuePair.Value.Status == ParameterStatus.Error) ? ParameterStatus.Error : ParameterStatus.Committed;
        }
        public string SceneStatusMessage()
        {
             // Each scene error message is preceded by a newline, so a non-empty result starts
             // with one. With no scene errors the result is string.Empty.
             return Parameters.Where(keyValuePair => keyValuePair.Value.Name.Contains("Scene")).Where(keyValuePair => keyValuePair.Value.Status == ParameterStatus.Error).Aggregate(string.Empty, (current, keyValuePair) => current + Environment.NewLine + keyValuePair.Value.StatusMessage);
        }
        /// <summary>
        /// Implementation of the ICloneable interface
        /// Clone this data model
        /// </summary>
        public override object Clone()
        {
            // Goes through the private copy constructor, so the Is* flags and partial-write flags
            // are carried over together with the parameter values.
            return new Dali102ViewModelData(this);
        }

        /// <summary>
        /// Copy parameters from a ViewModel
        /// </summary>
        /// <param name="model">the model to be cloned</param>
        public override void Copy(FeatureViewModel model)
        {
            // Any model that is not a Dali102ViewModelData, null included, is rejected with
            // ArgumentException before anything is copied.
            Dali102ViewModelData newViewModel = model as Dali102ViewModelData;
            if (newViewModel == null)
            {
                throw new ArgumentException(StringConstants.ViewModelCopyIllegalModelType);
            }
            base.Copy(model);

            // Listeners are notified only after base.Copy has replaced all values.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Compare values across all Parameters in the viewmodel. Compares only when the respective properties are enabled.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="compareEnable">True - compares the Enable status of the Parameters <b>too</b>, False - skips comparing the Enabled states</param>
        /// <param name="compareConfiguration">True - Compares the entire Control
        /// property of the Parameter (Value + status + context). False - Skips
        /// the context and status. Only the actual value is compared.</param>
        /// <returns>True if all Parameter values are equal and Enabled status is
        /// equal (if compareEnable == true), else False</returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            Dali102ViewModelData otherModel = other as Dali102ViewModelData;

            // Null or a model of another type compares as not equal. Parameter comparison itself
            // is left to EqualsWithParams.
            return otherModel != null && base.EqualsWithParams(otherModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Sealed because the constructors call it. Every key read by a typed property must be
        /// added here, or that property throws KeyNotFoundException.
        /// </summary>
        public override sealed void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {FeatureSet.Dali102.PowerOnLevel, new Parameter<byte>(FeatureSet.Dali102.PowerOnLevel, Strings.LocalizedText13, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.SystemFailureLevel, new Parameter<byte>(FeatureSet.Dali102.SystemFailureLevel, Strings.LocalizedText31, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.MinLevel, new Parameter<byte>(FeatureSet.Dali102.MinLevel, Strings.LocalizedText10, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.MaxLevel, new Parameter<byte>(FeatureSet.Dali102.MaxLevel, Strings.LocalizedText08, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.FadeRate, new Parameter<byte>(FeatureSet.Dali102.FadeRate, Strings.LocalizedText03, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.FadeTime, new Parameter<byte>(FeatureSet.Dali102.FadeTime, Strings.LocalizedText04, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.ExtendedFadeTimeBase, new Parameter<byte>(FeatureSet.Dali102.ExtendedFadeTimeBase, Strings.LocalizedText01, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.ExtendedFadeTimeMultiplier, new Parameter<byte>(FeatureSet.Dali102.ExtendedFadeTimeMultiplier, Strings.LocalizedText02, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.ShortAddress, new Parameter<byte>(FeatureSet.Dali102.ShortAddress, Strings.LocalizedText30, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.OperatingMode, new Parameter<byte>(FeatureSet.Dali102.OperatingMode, Strings.LocalizedText12, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.GearGroups, new Parameter<ushort>(FeatureSet.Dali102.GearGroups, Strings.LocalizedText05, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene0, new Parameter<byte>(FeatureSet.Dali102.Scene0, Strings.LocalizedText14, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene1, new Parameter<byte>(FeatureSet.Dali102.Scene1, Strings.LocalizedText15, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene2, new Parameter<byte>(FeatureSet.Dali102.Scene2, Strings.LocalizedText22, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene3, new Parameter<byte>(FeatureSet.Dali102.Scene3, Strings.LocalizedText23, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene4, new Parameter<byte>(FeatureSet.Dali102.Scene4, Strings.LocalizedText24, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene5, new Parameter<byte>(FeatureSet.Dali102.Scene5, Strings.LocalizedText25, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene6, new Parameter<byte>(FeatureSet.Dali102.Scene6, Strings.LocalizedText26, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene7, new Parameter<byte>(FeatureSet.Dali102.Scene7, Strings.LocalizedText27, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene8, new Parameter<byte>(FeatureSet.Dali102.Scene8, Strings.LocalizedText28, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene9, new Parameter<byte>(FeatureSet.Dali102.Scene9, Strings.LocalizedText29, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene10, new Parameter<byte>(FeatureSet.Dali102.Scene10, Strings.LocalizedText16, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene11, new Parameter<byte>(FeatureSet.Dali102.Scene11, Strings.LocalizedText17, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene12, new Parameter<byte>(FeatureSet.Dali102.Scene12, Strings.LocalizedText18, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene13, new Parameter<byte>(FeatureSet.Dali102.Scene13, Strings.LocalizedText19, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene14, new Parameter<byte>(FeatureSet.Dali102.Scene14, Strings.LocalizedText20, true, (ulong) ModelValidation.NotApplicable, false)},
                {FeatureSet.Dali102.Scene15, new Parameter<byte>(FeatureSet.Dali102.Scene15, Strings.LocalizedText21, true, (ulong) ModelValidation.NotApplicable, false)}
            };
        }

        /// <summary>
        /// Sets the ranges and default values of the parameters.
        /// </summary>
        private void InitializeParameterDefaults()
        {
            // Ranges and start values of a fresh model. MinLevel gets no Max here and MaxLevel
            // gets no Min, so those bounds stay whatever Parameter starts with.
            PowerOnLevel.Max = 255;
            PowerOnLevel.Min = 0;
            PowerOnLevel.Value = 254;

            SystemFailureLevel.Max = 255;
            SystemFailureLevel.Min = 0;
            SystemFailureLevel.Value = 254;

            MinLevel.Min = 0;
            MinLevel.Value = 0;

            MaxLevel.Max = 254;
            MaxLevel.Value = 254;

            // FadeRate starts at 1, unlike the other fade settings, which start at 0.
            FadeRate.Max = 15;
            FadeRate.Min = 1;
            FadeRate.Value = 7;

            FadeTime.Max = 15;
            FadeTime.Min = 0;
            FadeTime.Value = 0;

            ExtendedFadeTimeBase.Max = 15;
            ExtendedFadeTimeBase.Min = 0;
            ExtendedFadeTimeBase.Value = 0;

            // The multiplier is limited to 0..4, while the extended base allows 0..15.
            ExtendedFadeTimeMultiplier.Max = 4;
            ExtendedFadeTimeMultiplier.Min = 0;
            ExtendedFadeTimeMultiplier.Value = 0;

            OperatingMode.Max = 255;
            OperatingMode.Min = 0;
            OperatingMode.Value = 0x80;

            ShortAddress.Max = 255;
            ShortAddress.Min = 0;
            ShortAddress.Value = 255;

            // All 16 group bits are allowed. The default 0 means the gear is in no group.
            GearGroups.Max = ushort.MaxValue;
            GearGroups.Min = 0;
            GearGroups.Value = 0;

            // All 16 scenes share the same range and start value, so they are set in one loop.
            foreach (Parameter<byte> scene in new[] { Scene0, Scene1, Scene2, Scene3, Scene4, Scene5, Scene6, Scene7,
                                                      Scene8, Scene9, Scene10, Scene11, Scene12, Scene13, Scene14, Scene15 })
            {
                scene.Max = 255;
                scene.Min = 0;
                scene.Value = 255;
            }
        }

        /// <summary>
        /// Checking is the particular gear group is registered as included in.
        /// </summary>
        /// <param name="groupNumber">Number of the group.</param>
        /// <returns>True if the gear group is in use. False otherwise.</returns>
        private bool CheckGearGroup(int groupNumber)
        {
            // Bit for the group, for example group 3 gives 2^3 = 8. With a mask of 0x0009, 0x0009
            // & 8 = 8 > 0, so the result is true. Only groups 0 to 15 map to bits of the ushort
            // mask.
            int toCheck = (int)Math.Pow(2, groupNumber);
            return (GearGroups.Value & toCheck) > 0;
        }

        /// <summary>
        /// Update the value of the group mask. Adding or removing of the particular group. 
        /// </summary>
        /// <param name="valueToSet">New value for the gear group. True/False.</param>
        /// <param name="groupNumber">Number of the group.</param>
        private void SetGearGroup(bool valueToSet, int groupNumber)
        {
            if (valueToSet)
            {
                // The shift count is kept to 0..31 by the & 0x1f. For group 4 this gives 0x10, so
                // a mask of 0x0001 becomes 0x0011. The ushort cast drops any bit above 15.
                var shiftedValue = 0x1 << (groupNumber &0x1f);

                GearGroups.Value = (ushort)(GearGroups.Value | shiftedValue);
            }
            else
            {
                // The inverted mask is an int with all other bits set. After the AND and the
                // ushort cast, only the chosen bit is cleared. For group 0, 0x0011 becomes 0x0010.
                var inverseMask = ~(0x1 << (groupNumber & 0x1f));

                GearGroups.Value = (ushort)(GearGroups.Value & inverseMask);
            }
        }
    }
}
