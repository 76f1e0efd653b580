/*
 * Holds the configuration of one device feature as two parallel sets of settings, suffixed _1 and
 * _2, kept as typed Parameter objects in a dictionary keyed by FeatureSet.Dali102DC names. The
 * public constructor builds that dictionary, seeds each entry with its range and not-configured
 * value, and attaches the model validator's validate and repair delegates. Typed accessors cast
 * dictionary lookups back to Parameter<byte> or Parameter<ushort>. The GearGroup properties read
 * and write single bits of the 16-bit GearGroups values. The dictionary must exist before any
 * accessor, default or bit helper runs, because each of them indexes Parameters by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;
using static FeatureGenerics.Validator.ViewModelValidator;
using Utility;
using CommLayerInterface;
using CommLayer;

namespace FeatureDali102DC
{
    /// <summary>
    /// The Parameters dictionary, Copy, EqualsWithParams and InvokeViewModelChanged are not
    /// declared here and come from FeatureViewModel; this class supplies the keys, ranges, defaults
    /// and typed views over them.
    /// </summary>
    public class Dali102DCViewModelData : FeatureViewModel
	{
		/// <summary>
		/// Builds a fresh instance in a fixed order: dictionary first, then default values, then
		/// the validator delegates; reordering the first two would make the default setters index
		/// an unassigned dictionary.
		/// </summary>
		public Dali102DCViewModelData(string featureId, string readableName, int featureVersion = 1,
			int? featureIdExtension = null)
			: base(featureId, readableName, featureVersion, featureIdExtension)
		{
			// HasEnabled is set to false only in this constructor.
			HasEnabled = false;
			InitializeParameterDictionary();
			// Must follow InitializeParameterDictionary, since every property it writes looks its
			// Parameter up in the dictionary just created.
			InitializeNotConfiguredParameterValues();
			// Both delegates point at static methods of Dali102DCModelValidator, so validation and
			// repair run outside this class against the whole model.
			ValidateModelDelegate = Dali102DCModelValidator.ValidateModel;
			CorrectModelDelegate = Dali102DCModelValidator.RepairModel;
		}

		/// <summary>
		/// Reached only through Clone; it copies every Is flag and both partial-write flags by
		/// hand, because base.Copy is given the source model and the flags are declared in this
		/// class.
		/// </summary>
		private Dali102DCViewModelData(Dali102DCViewModelData model)
			: base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
		{
			// A chained base constructor does not run the public constructor's body, so both
			// validator delegates have to be assigned again here for the clone.
			ValidateModelDelegate = Dali102DCModelValidator.ValidateModel;
			IsScene3_2 = model.IsScene3_2;
			IsOperatingMode_2 = model.IsOperatingMode_2;
			IsGearGroups_2 = model.IsGearGroups_2;
			IsScene0_2 = model.IsScene0_2;
			IsScene2_2 = model.IsScene2_2;
			IsScene1_2 = model.IsScene1_2;
			IsScene10_1 = model.IsScene10_1;
			IsScene11_1 = model.IsScene11_1;
			IsScene12_1 = model.IsScene12_1;
			IsScene4_2 = model.IsScene4_2;
			IsScene5_2 = model.IsScene5_2;
			IsScene6_2 = model.IsScene6_2;
			IsScene1_1 = model.IsScene1_1;
			IsScene2_1 = model.IsScene2_1;
			IsScene3_1 = model.IsScene3_1;
			IsScene13_1 = model.IsScene13_1;
			IsScene14_1 = model.IsScene14_1;
			IsScene15_1 = model.IsScene15_1;
			IsScene7_2 = model.IsScene7_2;
			IsScene8_2 = model.IsScene8_2;
			IsScene9_2 = model.IsScene9_2;
			IsScene7_1 = model.IsScene7_1;
			IsScene8_1 = model.IsScene8_1;
			IsScene9_1 = model.IsScene9_1;
			CorrectModelDelegate = Dali102DCModelValidator.RepairModel;
			// The partial-write flags travel with the clone along with the per-parameter Is flags;
			// the public Copy override does not set any of them.
			IsPartialWrite = model.IsPartialWrite;
			IsReadingDuringPartialWrite = model.IsReadingDuringPartialWrite;
			IsScene4_1 = model.IsScene4_1;
			IsScene5_1 = model.IsScene5_1;
			IsScene6_1 = model.IsScene6_1;
			IsScene13_2 = model.IsScene13_2;
			IsScene14_2 = model.IsScene14_2;
			IsScene15_2 = model.IsScene15_2;
			IsExtendedFadeTimeBase_1 = model.IsExtendedFadeTimeBase_1;
			IsExtendedFadeTimeMultiplier_1 = model.IsExtendedFadeTimeMultiplier_1;
			IsShortAddress_1 = model.IsShortAddress_1;
			IsPowerOnLevel_1 = model.IsPowerOnLevel_1;
			IsSystemFailureLevel_1 = model.IsSystemFailureLevel_1;
			IsMinLevel_1 = model.IsMinLevel_1;
			IsMaxLevel_1 = model.IsMaxLevel_1;
			IsFadeRate_1 = model.IsFadeRate_1;
			IsFadeTime_1 = model.IsFadeTime_1;
			IsScene10_2 = model.IsScene10_2;
			IsScene11_2 = model.IsScene11_2;
			IsScene12_2 = model.IsScene12_2;
			IsMaxLevel_2 = model.IsMaxLevel_2;
			IsFadeRate_2 = model.IsFadeRate_2;
			IsFadeTime_2 = model.IsFadeTime_2;
			IsExtendedFadeTimeBase_2 = model.IsExtendedFadeTimeBase_2;
			IsExtendedFadeTimeMultiplier_2 = model.IsExtendedFadeTimeMultiplier_2;
			IsShortAddress_2 = model.IsShortAddress_2;
			IsPowerOnLevel_2 = model.IsPowerOnLevel_2;
			IsSystemFailureLevel_2 = model.IsSystemFailureLevel_2;
			IsMinLevel_2 = model.IsMinLevel_2;
			IsOperatingMode_1 = model.IsOperatingMode_1;
			IsGearGroups_1 = model.IsGearGroups_1;
			IsScene0_1 = model.IsScene0_1;
			// Rebuilds the dictionary so the clone holds its own Parameter objects rather than
			// sharing the source's; the not-configured defaults are not applied on this path.
			InitializeParameterDictionary();
			// Runs last so it works on the dictionary built just above; calling base.Copy directly
			// skips this class's override and its change notification.
			base.Copy(model);
		}

		/// <summary>
		/// Each accessor indexes Parameters by its FeatureSet key and casts the result; a missing
		/// key makes the dictionary indexer throw KeyNotFoundException, and an entry of another
		/// generic type makes the cast throw InvalidCastException.
		/// </summary>
		public Parameter<byte> PowerOnLevel
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.PowerOnLevel_1]; }
		}

		/// <summary>
		/// The _2 accessors mirror the unsuffixed ones but read the second set's keys, so the two
		/// sets never share a Parameter object.
		/// </summary>
		public Parameter<byte> PowerOnLevel_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.PowerOnLevel_2]; }
		}

		public Parameter<byte> SystemFailureLevel
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.SystemFailureLevel_1]; }
		}

		public Parameter<byte> SystemFailureLevel_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.SystemFailureLevel_2]; }
		}

		public Parameter<byte> MinLevel
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.MinLevel_1]; }
		}

		public Parameter<byte> MinLevel_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.MinLevel_2]; }
		}

		public Parameter<byte> MaxLevel
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.MaxLevel_1]; }
		}

		public Parameter<byte> MaxLevel_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.MaxLevel_2]; }
		}

		public Parameter<byte> FadeRate
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.FadeRate_1]; }
		}

		public Parameter<byte> FadeRate_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.FadeRate_2]; }
		}

		public Parameter<byte> FadeTime
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.FadeTime_1]; }
		}

		public Parameter<byte> FadeTime_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.FadeTime_2]; }
		}

		public Parameter<byte> ExtendedFadeTimeBase
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.ExtendedFadeTimeBase_1]; }
		}

		public Parameter<byte> ExtendedFadeTimeBase_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.ExtendedFadeTimeBase_2]; }
		}

		public Parameter<byte> ExtendedFadeTimeMultiplier
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1]; }
		}

		public Parameter<byte> ExtendedFadeTimeMultiplier_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2]; }
		}

		public Parameter<byte> ShortAddress
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.ShortAddress_1]; }
		}

		public Parameter<byte> ShortAddress_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.ShortAddress_2]; }
		}

		/// <summary>
		/// OperatingMode shares the byte-parameter pattern; its bounds and default are set in
		/// InitializeNotConfiguredParameterValues.
		/// </summary>
		public Parameter<byte> OperatingMode
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.OperatingMode_1]; }
		}

		public Parameter<byte> OperatingMode_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.OperatingMode_2]; }
		}

		/// <summary>
		/// Plain flags, false on a new instance and carried over only by the private copy
		/// constructor; nothing in this class reads them.
		/// </summary>
		public bool IsReadingDuringPartialWrite { get; set; }

		public bool IsPartialWrite { get; set; }

		/// <summary>
		/// One flag per parameter of each set, named after the parameter with the same _1 or _2
		/// suffix; all are simple auto-properties with no link to the dictionary.
		/// </summary>
		public bool IsPowerOnLevel_1 { get; set; }

		public bool IsPowerOnLevel_2 { get; set; }

		public bool IsSystemFailureLevel_1 { get; set; }

		public bool IsSystemFailureLevel_2 { get; set; }

		public bool IsMinLevel_1 { get; set; }

		public bool IsMinLevel_2 { get; set; }

		public bool IsMaxLevel_1 { get; set; }

		public bool IsMaxLevel_2 { get; set; }

		public bool IsFadeRate_1 { get; set; }

		public bool IsFadeTime_1 { get; set; }

		public bool IsExtendedFadeTimeBase_1 { get; set; }

		public bool IsExtendedFadeTimeMultiplier_1 { get; set; }

		public bool IsShortAddress_1 { get; set; }

		public bool IsOperatingMode_1 { get; set; }

		public bool IsGearGroups_1 { get; set; }

		public bool IsScene0_1 { get; set; }

		public bool IsScene1_1 { get; set; }

		public bool IsScene2_1 { get; set; }

		public bool IsScene3_1 { get; set; }

		public bool IsScene4_1 { get; set; }

		public bool IsScene5_1 { get; set; }

		public bool IsScene6_1 { get; set; }

		public bool IsScene7_1 { get; set; }

		public bool IsScene8_1 { get; set; }

		public bool IsScene9_1 { get; set; }

		public bool IsScene10_1 { get; set; }

		public bool IsScene11_1 { get; set; }

		public bool IsScene12_1 { get; set; }

		public bool IsScene13_1 { get; set; }

		public bool IsScene14_1 { get; set; }

		public bool IsScene15_1 { get; set; }

		public bool IsFadeRate_2 { get; set; }

		public bool IsFadeTime_2 { get; set; }

		public bool IsExtendedFadeTimeBase_2 { get; set; }

		public bool IsExtendedFadeTimeMultiplier_2 { get; set; }

		public bool IsShortAddress_2 { get; set; }

		public bool IsOperatingMode_2 { get; set; }

		public bool IsGearGroups_2 { get; set; }

		public bool IsScene0_2 { get; set; }

		public bool IsScene1_2 { get; set; }

		public bool IsScene2_2 { get; set; }

		public bool IsScene3_2 { get; set; }

		public bool IsScene4_2 { get; set; }

		public bool IsScene5_2 { get; set; }

		public bool IsScene6_2 { get; set; }

		public bool IsScene7_2 { get; set; }

		public bool IsScene8_2 { get; set; }

		public bool IsScene9_2 { get; set; }

		public bool IsScene10_2 { get; set; }

		public bool IsScene11_2 { get; set; }

		public bool IsScene12_2 { get; set; }

		public bool IsScene13_2 { get; set; }

		public bool IsScene14_2 { get; set; }

		public bool IsScene15_2 { get; set; }

		/// <summary>
		/// Bit 0 of the first GearGroups value; the getter and setter go straight through
		/// GearGroups.Value, so changes show at once in that parameter.
		/// </summary>
		public bool GearGroup0
		{
			get { return GetGearGroupBit(0); }
			set { SetGearGroupBit(value, 0); }
		}

		/// <summary>
		/// The same bit view over GearGroups_2, through the second pair of bit helpers.
		/// </summary>
		public bool GearGroup0_2
		{
			get { return GetGearGroupBit2(0); }
			set { SetGearGroupBit2(value, 0); }
		}

		public bool GearGroup1
		{
			get { return GetGearGroupBit(1); }
			set { SetGearGroupBit(value, 1); }
		}

		public bool GearGroup1_2
		{
			get { return GetGearGroupBit2(1); }
			set { SetGearGroupBit2(value, 1); }
		}

		public bool GearGroup2
		{
			get { return GetGearGroupBit(2); }
			set { SetGearGroupBit(value, 2); }
		}

		public bool GearGroup2_2
		{
			get { return GetGearGroupBit2(2); }
			set { SetGearGroupBit2(value, 2); }
		}

		public bool GearGroup3
		{
			get { return GetGearGroupBit(3); }
			set { SetGearGroupBit(value, 3); }
		}

		public bool GearGroup3_2
		{
			get { return GetGearGroupBit2(3); }
			set { SetGearGroupBit2(value, 3); }
		}

		public bool GearGroup4
		{
			get { return GetGearGroupBit(4); }
			set { SetGearGroupBit(value, 4); }
		}

		public bool GearGroup4_2
		{
			get { return GetGearGroupBit2(4); }
			set { SetGearGroupBit2(value, 4); }
		}

		public bool GearGroup5
		{
			get { return GetGearGroupBit(5); }
			set { SetGearGroupBit(value, 5); }
		}

		public bool GearGroup5_2
		{
			get { return GetGearGroupBit2(5); }
			set { SetGearGroupBit2(value, 5); }
		}

		public bool GearGroup6
		{
			get { return GetGearGroupBit(6); }
			set { SetGearGroupBit(value, 6); }
		}

		public bool GearGroup6_2
		{
			get { return GetGearGroupBit2(6); }
			set { SetGearGroupBit2(value, 6); }
		}

		public bool GearGroup7
		{
			get { return GetGearGroupBit(7); }
			set { SetGearGroupBit(value, 7); }
		}

		public bool GearGroup7_2
		{
			get { return GetGearGroupBit2(7); }
			set { SetGearGroupBit2(value, 7); }
		}

		public bool GearGroup8
		{
			get { return GetGearGroupBit(8); }
			set { SetGearGroupBit(value, 8); }
		}

		public bool GearGroup8_2
		{
			get { return GetGearGroupBit2(8); }
			set { SetGearGroupBit2(value, 8); }
		}

		public bool GearGroup9
		{
			get { return GetGearGroupBit(9); }
			set { SetGearGroupBit(value, 9); }
		}

		public bool GearGroup9_2
		{
			get { return GetGearGroupBit2(9); }
			set { SetGearGroupBit2(value, 9); }
		}

		public bool GearGroup10
		{
			get { return GetGearGroupBit(10); }
			set { SetGearGroupBit(value, 10); }
		}

		public bool GearGroup10_2
		{
			get { return GetGearGroupBit2(10); }
			set { SetGearGroupBit2(value, 10); }
		}

		public bool GearGroup11
		{
			get { return GetGearGroupBit(11); }
			set { SetGearGroupBit(value, 11); }
		}

		public bool GearGroup11_2
		{
			get { return GetGearGroupBit2(11); }
			set { SetGearGroupBit2(value, 11); }
		}

		public bool GearGroup12
		{
			get { return GetGearGroupBit(12); }
			set { SetGearGroupBit(value, 12); }
		}

		public bool GearGroup12_2
		{
			get { return GetGearGroupBit2(12); }
			set { SetGearGroupBit2(value, 12); }
		}

		public bool GearGroup13
		{
			get { return GetGearGroupBit(13); }
			set { SetGearGroupBit(value, 13); }
		}

		public bool GearGroup13_2
		{
			get { return GetGearGroupBit2(13); }
			set { SetGearGroupBit2(value, 13); }
		}

		public bool GearGroup14
		{
			get { return GetGearGroupBit(14); }
			set { SetGearGroupBit(value, 14); }
		}

		public bool GearGroup14_2
		{
			get { return GetGearGroupBit2(14); }
			set { SetGearGroupBit2(value, 14); }
		}

		/// <summary>
		/// Bit 15 is the top bit of the ushort; the sixteen properties per set cover every bit of
		/// GearGroups.
		/// </summary>
		public bool GearGroup15
		{
			get { return GetGearGroupBit(15); }
			set { SetGearGroupBit(value, 15); }
		}

		public bool GearGroup15_2
		{
			get { return GetGearGroupBit2(15); }
			set { SetGearGroupBit2(value, 15); }
		}

		/// <summary>
		/// Status comes from the whole GearGroups parameter, so one status serves all sixteen
		/// GearGroup bit properties of the first set.
		/// </summary>
		public ParameterStatus GearGroupsStatus
		{
			get { return GearGroups.Status; }
		}

		public string GearGroupsStatusMessage
		{
			get { return GearGroups.StatusMessage; }
		}

		/// <summary>
		/// Same as GearGroupsStatus but for GearGroups_2, with the 2 placed after Status rather
		/// than before it.
		/// </summary>
		public ParameterStatus GearGroupsStatus2
		{
			get { return GearGroups_2.Status; }
		}

		public string GearGroupsStatusMessage2
		{
			get { return GearGroups_2.StatusMessage; }
		}

		/// <summary>
		/// Scene0 through Scene15 of the first set map to the _1 keys and the _2 accessors to the
		/// second set; each is a byte parameter.
		/// </summary>
		public Parameter<byte> Scene0
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene0_1]; }
		}

		public Parameter<byte> Scene0_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene0_2]; }
		}

		public Parameter<byte> Scene1
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene1_1]; }
		}

		public Parameter<byte> Scene1_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene1_2]; }
		}

		public Parameter<byte> Scene2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene2_1]; }
		}

		public Parameter<byte> Scene2_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene2_2]; }
		}

		public Parameter<byte> Scene3
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene3_1]; }
		}

		public Parameter<byte> Scene3_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene3_2]; }
		}

		public Parameter<byte> Scene4
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene4_1]; }
		}

		public Parameter<byte> Scene4_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene4_2]; }
		}

		public Parameter<byte> Scene5
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene5_1]; }
		}

		public Parameter<byte> Scene5_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene5_2]; }
		}

		public Parameter<byte> Scene6
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene6_1]; }
		}

		public Parameter<byte> Scene6_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene6_2]; }
		}

		public Parameter<byte> Scene7
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene7_1]; }
		}

		public Parameter<byte> Scene7_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene7_2]; }
		}

		public Parameter<byte> Scene8
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene8_1]; }
		}

		public Parameter<byte> Scene8_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene8_2]; }
		}

		public Parameter<byte> Scene9
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene9_1]; }
		}

		public Parameter<byte> Scene9_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene9_2]; }
		}

		public Parameter<byte> Scene10
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene10_1]; }
		}

		public Parameter<byte> Scene10_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene10_2]; }
		}

		public Parameter<byte> Scene11
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene11_1]; }
		}

		public Parameter<byte> Scene11_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene11_2]; }
		}

		public Parameter<byte> Scene12
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene12_1]; }
		}

		public Parameter<byte> Scene12_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene12_2]; }
		}

		public Parameter<byte> Scene13
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene13_1]; }
		}

		public Parameter<byte> Scene13_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene13_2]; }
		}

		public Parameter<byte> Scene14
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene14_1]; }
		}

		public Parameter<byte> Scene14_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene14_2]; }
		}

		public Parameter<byte> Scene15
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene15_1]; }
		}

		public Parameter<byte> Scene15_2
		{
			get { return (Parameter<byte>)Parameters[FeatureSet.Dali102DC.Scene15_2]; }
		}

		/// <summary>
		/// GearGroups is the only Parameter&lt;ushort&gt; in each set, so it must be read through
		/// this accessor; a Parameter&lt;byte&gt; cast on its key would throw.
		/// </summary>
		public Parameter<ushort> GearGroups
		{
			get { return (Parameter<ushort>)Parameters[FeatureSet.Dali102DC.GearGroups_1]; }
		}

		public Parameter<ushort> GearGroups_2
		{
			get { return (Parameter<ushort>)Parameters[FeatureSet.Dali102DC.GearGroups_2]; }
		}

		/// <summary>
		/// Matches parameters by whether Name contains "Scene", so a parameter of any other kind
		/// whose name holds that text would also count. Invalid is returned if any match is
		/// Invalid; otherwise Valid, including when nothing matches.
		/// </summary>
		public ParameterStatus SceneParameterStatus()
		{
			return Parameters.Where(
				keyValuePair => keyValuePair.Value.Name.Contains("Scene"))
				.Any(keyValuePair => keyValuePair.Value.Status == ParameterStatus.Invalid)
				? ParameterStatus.Invalid
				: ParameterStatus.Valid;
		}

		/// <summary>
		/// Joins the StatusMessage of every invalid scene parameter, each preceded by
		/// Environment.NewLine, in dictionary enumeration order. With two invalid scenes carrying
		/// messages A and B the result is NewLine+A+NewLine+B; with none it is the empty seed.
		/// </summary>
		public string SceneStatusMessage()
		{
			return Parameters.Where(keyValuePair => keyValuePair.Value.Name.Contains("Scene"))
				.Where(keyValuePair => keyValuePair.Value.Status == ParameterStatus.Invalid)
				.Aggregate(string.Empty, (current, keyValuePair) => current + Environment.NewLine + keyValuePair.Value.StatusMessage);
		}

		/// <summary>
		/// Delegates to the private copy constructor, so the clone gets its own dictionary plus
		/// every flag declared in this class.
		/// </summary>
		public override object Clone()
		{
			return new Dali102DCViewModelData(this);
		}

		/// <summary>
		/// Copies only what base.Copy handles and then raises the change notification; the Is flags
		/// and partial-write flags stay as they were on this instance.
		/// </summary>
		public override void Copy(FeatureViewModel model)
		{
			var other = model as Dali102DCViewModelData;
			// Any model that is null or of another view-model type is refused before anything is
			// copied, so a failed call leaves this instance unchanged.
			if (other == null)
				throw new ArgumentException("model");
			base.Copy(model);
			// Raised only after the base copy finishes, so listeners see the copied state; the
			// false argument is passed through as written.
			InvokeViewModelChanged(false);
		}

		/// <summary>
		/// Returns false for null or for any other view-model type; otherwise the comparison, with
		/// both flags, is done by EqualsWithParams.
		/// </summary>
		public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
		{
			var model = other as Dali102DCViewModelData;
			return model != null && EqualsWithParams(model, compareEnable, compareConfiguration);
		}

		/// <summary>
		/// Sealed so the virtual call made from both constructors cannot reach a further override
		/// before the derived object is built.
		/// </summary>
		public sealed override void InitializeParameterDictionary()
		{
			// Builds 54 entries, 27 per set: ten byte settings, one ushort GearGroups and sixteen
			// scenes. Each entry's key and first constructor argument are the same FeatureSet
			// name, and both sets reuse the same localized string per setting; every entry gets
			// true, the ulong-cast value of ConfigKeyResolver.nf(34) and false as its last three
			// arguments.
			Parameters = new Dictionary<string, Parameter>()
			{
                        {FeatureSet.Dali102DC.PowerOnLevel_1, new Parameter<byte>(FeatureSet.Dali102DC.PowerOnLevel_1, Strings.LocalizedString13, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.SystemFailureLevel_1, new Parameter<byte>(FeatureSet.Dali102DC.SystemFailureLevel_1, Strings.LocalizedString31, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.MinLevel_1, new Parameter<byte>(FeatureSet.Dali102DC.MinLevel_1, Strings.LocalizedString10, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.MaxLevel_1, new Parameter<byte>(FeatureSet.Dali102DC.MaxLevel_1, Strings.LocalizedString08, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.FadeRate_1, new Parameter<byte>(FeatureSet.Dali102DC.FadeRate_1, Strings.LocalizedString03, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.FadeTime_1, new Parameter<byte>(FeatureSet.Dali102DC.FadeTime_1, Strings.LocalizedString04, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.ExtendedFadeTimeBase_1, new Parameter<byte>(FeatureSet.Dali102DC.ExtendedFadeTimeBase_1, Strings.LocalizedString01, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1, new Parameter<byte>(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1, Strings.LocalizedString02, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.ShortAddress_1, new Parameter<byte>(FeatureSet.Dali102DC.ShortAddress_1, Strings.LocalizedString30, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.OperatingMode_1, new Parameter<byte>(FeatureSet.Dali102DC.OperatingMode_1, Strings.LocalizedString12, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.GearGroups_1, new Parameter<ushort>(FeatureSet.Dali102DC.GearGroups_1, Strings.LocalizedString05, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene0_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene0_1, Strings.LocalizedString14, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene1_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene1_1, Strings.LocalizedString15, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene2_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene2_1, Strings.LocalizedString22, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene3_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene3_1, Strings.LocalizedString23, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene4_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene4_1, Strings.LocalizedString24, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene5_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene5_1, Strings.LocalizedString25, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene6_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene6_1, Strings.LocalizedString26, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene7_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene7_1, Strings.LocalizedString27, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene8_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene8_1, Strings.LocalizedString28, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene9_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene9_1, Strings.LocalizedString29, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene10_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene10_1, Strings.LocalizedString16, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene11_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene11_1, Strings.LocalizedString17, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene12_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene12_1, Strings.LocalizedString18, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene13_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene13_1, Strings.LocalizedString19, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene14_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene14_1, Strings.LocalizedString20, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene15_1, new Parameter<byte>(FeatureSet.Dali102DC.Scene15_1, Strings.LocalizedString21, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.PowerOnLevel_2, new Parameter<byte>(FeatureSet.Dali102DC.PowerOnLevel_2, Strings.LocalizedString13, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.SystemFailureLevel_2, new Parameter<byte>(FeatureSet.Dali102DC.SystemFailureLevel_2, Strings.LocalizedString31, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.MinLevel_2, new Parameter<byte>(FeatureSet.Dali102DC.MinLevel_2, Strings.LocalizedString10, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.MaxLevel_2, new Parameter<byte>(FeatureSet.Dali102DC.MaxLevel_2, Strings.LocalizedString08, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.FadeRate_2, new Parameter<byte>(FeatureSet.Dali102DC.FadeRate_2, Strings.LocalizedString03, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.FadeTime_2, new Parameter<byte>(FeatureSet.Dali102DC.FadeTime_2, Strings.LocalizedString04, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.ExtendedFadeTimeBase_2, new Parameter<byte>(FeatureSet.Dali102DC.ExtendedFadeTimeBase_2, Strings.LocalizedString01, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2, new Parameter<byte>(FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2, Strings.LocalizedString02, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.ShortAddress_2, new Parameter<byte>(FeatureSet.Dali102DC.ShortAddress_2, Strings.LocalizedString30, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.OperatingMode_2, new Parameter<byte>(FeatureSet.Dali102DC.OperatingMode_2, Strings.LocalizedString12, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.GearGroups_2, new Parameter<ushort>(FeatureSet.Dali102DC.GearGroups_2, Strings.LocalizedString05, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene0_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene0_2, Strings.LocalizedString14, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene1_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene1_2, Strings.LocalizedString15, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene2_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene2_2, Strings.LocalizedString22, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene3_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene3_2, Strings.LocalizedString23, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene4_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene4_2, Strings.LocalizedString24, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene5_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene5_2, Strings.LocalizedString25, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene6_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene6_2, Strings.LocalizedString26, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene7_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene7_2, Strings.LocalizedString27, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene8_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene8_2, Strings.LocalizedString28, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene9_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene9_2, Strings.LocalizedString29, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene10_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene10_2, Strings.LocalizedString16, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene11_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene11_2, Strings.LocalizedString17, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene12_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene12_2, Strings.LocalizedString18, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene13_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene13_2, Strings.LocalizedString19, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene14_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene14_2, Strings.LocalizedString20, true, (ulong)ConfigKeyResolver.nf(34), false)},
                        {FeatureSet.Dali102DC.Scene15_2, new Parameter<byte>(FeatureSet.Dali102DC.Scene15_2, Strings.LocalizedString21, true, (ulong)ConfigKeyResolver.nf(34), false)}
			};
		}

		/// <summary>
		/// Seeds the not-configured state of every parameter in both sets; only the public
		/// constructor calls it, so a clone starts from the dictionary alone and then base.Copy.
		/// </summary>
		private void InitializeNotConfiguredParameterValues()
		{
            // PowerOnLevel and SystemFailureLevel share a range from 0 up to
            // ConfigKeyResolver.nf(30), with the starting Value taken from nf(35).
            PowerOnLevel.Max = (byte)ConfigKeyResolver.nf(30);
            PowerOnLevel.Min = 0x00;
            PowerOnLevel.Value = (byte)ConfigKeyResolver.nf(35);
            SystemFailureLevel.Max = (byte)ConfigKeyResolver.nf(30);
            SystemFailureLevel.Min = 0x00;
            SystemFailureLevel.Value = (byte)ConfigKeyResolver.nf(35);
            // MinLevel gets only Min and Value here, and MaxLevel only Max and Value; their other
            // bound is not set by this method.
            MinLevel.Min = 0x00;
            MinLevel.Value = 0x00;
            // MaxLevel's Max and Value both come from nf(35), so it starts at its own upper bound.
            MaxLevel.Max = (byte)ConfigKeyResolver.nf(35);
            MaxLevel.Value = (byte)ConfigKeyResolver.nf(35);
            // FadeRate is the only setting whose lower bound is above zero here: it runs 1 to 15
            // and starts at 7.
            FadeRate.Max = 0x0F;
            FadeRate.Min = 0x01;
            FadeRate.Value = 0x07;
            // FadeTime and ExtendedFadeTimeBase both run 0 to 15 and start at 0.
            FadeTime.Max = 0x0F;
            FadeTime.Min = 0x00;
            FadeTime.Value = 0x00;
            ExtendedFadeTimeBase.Max = 0x0F;
            ExtendedFadeTimeBase.Min = 0x00;
            ExtendedFadeTimeBase.Value = 0x00;
            // The multiplier is limited to 0 through 4, a narrower range than the base beside it.
            ExtendedFadeTimeMultiplier.Max = 0x04;
            ExtendedFadeTimeMultiplier.Min = 0x00;
            ExtendedFadeTimeMultiplier.Value = 0x00;
            // OperatingMode is bounded by nf(30) like most byte settings but starts at nf(31), a
            // separate value.
            OperatingMode.Max = (byte)ConfigKeyResolver.nf(30);
            OperatingMode.Min = 0x00;
            OperatingMode.Value = (byte)ConfigKeyResolver.nf(31);
            // ShortAddress takes both its Max and its starting Value from nf(30), so it starts at
            // its upper bound.
            ShortAddress.Max = (byte)ConfigKeyResolver.nf(30);
            ShortAddress.Min = 0x00;
            ShortAddress.Value = (byte)ConfigKeyResolver.nf(30);
            // GearGroups starts with all bits clear, so every GearGroup property reads false on a
            // new instance; its Max is cast to ushort from nf(34).
            GearGroups.Max = (ushort)ConfigKeyResolver.nf(34);
            GearGroups.Min = 0x0000;
            GearGroups.Value = 0x0000;
            // Each scene runs from 0 to nf(30) and starts at that same upper value, the same
            // pattern in all sixteen.
            Scene0.Max = (byte)ConfigKeyResolver.nf(30);
            Scene0.Min = 0x00;
            Scene0.Value = (byte)ConfigKeyResolver.nf(30);
            Scene1.Max = (byte)ConfigKeyResolver.nf(30);
            Scene1.Min = 0x00;
            Scene1.Value = (byte)ConfigKeyResolver.nf(30);
            Scene2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene2.Min = 0x00;
            Scene2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene3.Max = (byte)ConfigKeyResolver.nf(30);
            Scene3.Min = 0x00;
            Scene3.Value = (byte)ConfigKeyResolver.nf(30);
            Scene4.Max = (byte)ConfigKeyResolver.nf(30);
            Scene4.Min = 0x00;
            Scene4.Value = (byte)ConfigKeyResolver.nf(30);
            Scene5.Max = (byte)ConfigKeyResolver.nf(30);
            Scene5.Min = 0x00;
            Scene5.Value = (byte)ConfigKeyResolver.nf(30);
            Scene6.Max = (byte)ConfigKeyResolver.nf(30);
            Scene6.Min = 0x00;
            Scene6.Value = (byte)ConfigKeyResolver.nf(30);
            Scene7.Max = (byte)ConfigKeyResolver.nf(30);
            Scene7.Min = 0x00;
            Scene7.Value = (byte)ConfigKeyResolver.nf(30);
            Scene8.Max = (byte)ConfigKeyResolver.nf(30);
            Scene8.Min = 0x00;
            Scene8.Value = (byte)ConfigKeyResolver.nf(30);
            Scene9.Max = (byte)ConfigKeyResolver.nf(30);
            Scene9.Min = 0x00;
            Scene9.Value = (byte)ConfigKeyResolver.nf(30);
            Scene10.Max = (byte)ConfigKeyResolver.nf(30);
            Scene10.Min = 0x00;
            Scene10.Value = (byte)ConfigKeyResolver.nf(30);
            Scene11.Max = (byte)ConfigKeyResolver.nf(30);
            Scene11.Min = 0x00;
            Scene11.Value = (byte)ConfigKeyResolver.nf(30);
            Scene12.Max = (byte)ConfigKeyResolver.nf(30);
            Scene12.Min = 0x00;
            Scene12.Value = (byte)ConfigKeyResolver.nf(30);
            Scene13.Max = (byte)ConfigKeyResolver.nf(30);
            Scene13.Min = 0x00;
            Scene13.Value = (byte)ConfigKeyResolver.nf(30);
            Scene14.Max = (byte)ConfigKeyResolver.nf(30);
            Scene14.Min = 0x00;
            Scene14.Value = (byte)ConfigKeyResolver.nf(30);
            Scene15.Max = (byte)ConfigKeyResolver.nf(30);
            Scene15.Min = 0x00;
            Scene15.Value = (byte)ConfigKeyResolver.nf(30);

            // The second set repeats the first set's ranges and defaults line for line, so both
            // start in the same not-configured state.
            PowerOnLevel_2.Max = (byte)ConfigKeyResolver.nf(30);
            PowerOnLevel_2.Min = 0x00;
            PowerOnLevel_2.Value = (byte)ConfigKeyResolver.nf(35);
            SystemFailureLevel_2.Max = (byte)ConfigKeyResolver.nf(30);
            SystemFailureLevel_2.Min = 0x00;
            SystemFailureLevel_2.Value = (byte)ConfigKeyResolver.nf(35);
            MinLevel_2.Min = 0x00;
            MinLevel_2.Value = 0x00;
            MaxLevel_2.Max = (byte)ConfigKeyResolver.nf(35);
            MaxLevel_2.Value = (byte)ConfigKeyResolver.nf(35);
            FadeRate_2.Max = 0x0F;
            FadeRate_2.Min = 0x01;
            FadeRate_2.Value = 0x07;
            FadeTime_2.Max = 0x0F;
            FadeTime_2.Min = 0x00;
            FadeTime_2.Value = 0x00;
            ExtendedFadeTimeBase_2.Max = 0x0F;
            ExtendedFadeTimeBase_2.Min = 0x00;
            ExtendedFadeTimeBase_2.Value = 0x00;
            ExtendedFadeTimeMultiplier_2.Max = 0x04;
            ExtendedFadeTimeMultiplier_2.Min = 0x00;
            ExtendedFadeTimeMultiplier_2.Value = 0x00;
            OperatingMode_2.Max = (byte)ConfigKeyResolver.nf(30);
            OperatingMode_2.Min = 0x00;
            OperatingMode_2.Value = (byte)ConfigKeyResolver.nf(31);
            ShortAddress_2.Max = (byte)ConfigKeyResolver.nf(30);
            ShortAddress_2.Min = 0x00;
            ShortAddress_2.Value = (byte)ConfigKeyResolver.nf(30);
            GearGroups_2.Max = (ushort)ConfigKeyResolver.nf(34);
            GearGroups_2.Min = 0x0000;
            GearGroups_2.Value = 0x0000;
            Scene0_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene0_2.Min = 0x00;
            Scene0_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene1_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene1_2.Min = 0x00;
            Scene1_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene2_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene2_2.Min = 0x00;
            Scene2_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene3_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene3_2.Min = 0x00;
            Scene3_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene4_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene4_2.Min = 0x00;
            Scene4_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene5_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene5_2.Min = 0x00;
            Scene5_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene6_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene6_2.Min = 0x00;
            Scene6_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene7_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene7_2.Min = 0x00;
            Scene7_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene8_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene8_2.Min = 0x00;
            Scene8_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene9_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene9_2.Min = 0x00;
            Scene9_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene10_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene10_2.Min = 0x00;
            Scene10_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene11_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene11_2.Min = 0x00;
            Scene11_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene12_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene12_2.Min = 0x00;
            Scene12_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene13_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene13_2.Min = 0x00;
            Scene13_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene14_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene14_2.Min = 0x00;
            Scene14_2.Value = (byte)ConfigKeyResolver.nf(30);
            Scene15_2.Max = (byte)ConfigKeyResolver.nf(30);
            Scene15_2.Min = 0x00;
            Scene15_2.Value = (byte)ConfigKeyResolver.nf(30);
		}

		/// <summary>
		/// Builds the mask as 2 to the power groupNumber through Math.Pow and tests it against
		/// GearGroups.Value; the shift mask used by SetGearGroupBit is not applied here.
		/// </summary>
		private bool GetGearGroupBit(int groupNumber)
        {
            // For groupNumber 3 the mask is 8; with Value 0x0009 the test gives 0x0009 & 8 = 8, so
            // group 3 reads true, while group 1 gives 0x0009 & 2 = 0 and reads false.
            var valueToCompare = (int)Math.Pow(0x02, groupNumber);
            return (GearGroups.Value & valueToCompare) > 0x00;
		}

		/// <summary>
		/// Changes exactly one bit of GearGroups.Value and leaves the rest as they are; each
		/// assignment goes through the Value setter.
		/// </summary>
		private void SetGearGroupBit(bool valueToSet, int groupNumber)
		{
			if (valueToSet)
			{
				// The shift count is groupNumber masked with ConfigKeyResolver.nf(36); for group 0
				// it is always 0, so setting group 0 on 0x0008 gives 0x0008 | 0x0001 = 0x0009.
				var setValueToCompare = (ushort)(1 << (groupNumber & ConfigKeyResolver.nf(36)));
                GearGroups.Value = (ushort)(GearGroups.Value | setValueToCompare);
				return;
			}
			// The int mask is inverted before the cast, and the ushort cast keeps its low 16 bits;
			// clearing group 0 gives mask 0xFFFE, so 0x0009 becomes 0x0008.
			var clearValueToCompare = (ushort)~(1 << (groupNumber & ConfigKeyResolver.nf(36)));
			GearGroups.Value = (ushort)(GearGroups.Value & clearValueToCompare);
		}

		/// <summary>
		/// Same test as GetGearGroupBit, applied to GearGroups_2 for the GearGroup*_2 properties.
		/// </summary>
		private bool GetGearGroupBit2(int groupNumber)
        {
            var valueToCompare = (int)Math.Pow(0x02, groupNumber);
            return (GearGroups_2.Value & valueToCompare) > 0x00;
		}

		/// <summary>
		/// Mirrors SetGearGroupBit on GearGroups_2, with the same masked shift and low-16-bit cast,
		/// so the two sets' bits never affect each other.
		/// </summary>
		private void SetGearGroupBit2(bool valueToSet, int groupNumber)
		{
			if (valueToSet)
			{
				var setValueToCompare = (ushort)(1 << (groupNumber & ConfigKeyResolver.nf(36)));
                GearGroups_2.Value = (ushort)(GearGroups_2.Value | setValueToCompare);
				return;
			}
			var clearValueToCompare = (ushort)~(1 << (groupNumber & ConfigKeyResolver.nf(36)));
			GearGroups_2.Value = (ushort)(GearGroups_2.Value & clearValueToCompare);
		}
	}
}
