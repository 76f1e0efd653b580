/*
 * Holds the settings of one line switch feature as a keyed dictionary of typed parameters plus
 * four plain flags, built on FeatureViewModel. Construction first builds the dictionary and then
 * fills in limits and defaults. The clone constructor and Copy copy the flags themselves and hand
 * the rest to the base Copy. EqualsViewModelFromDevice compares enable state, version and
 * parameters, while ExtendedEquals compares only the flags. The typed properties read the shared
 * Parameters dictionary by the keys in ParameterNames, so every key they use must have been added
 * by InitializeParameterDictionary.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureLineSwitch
{
	public class LineSwitchViewModelData : FeatureViewModel
	{
		/// <summary>
		/// Key strings in one place: each getter returns the same literal that
		/// InitializeParameterDictionary uses as both the dictionary key and the Parameter's name,
		/// so a rename here changes both together.
		/// </summary>
		private static class ParameterNames
		{
			public static string LowVoltageLevelId
			{
				get { return "LowVoltageLevel"; }
			}
			public static string HighVoltageLevelId
			{
				get { return "HighVoltageLevel"; }
			}
			public static string MinDimLevelId
			{
				get { return "MinDimLevel"; }
			}
			public static string FadeOnTimeId
			{
				get { return "FadeOnTime"; }
			}
			public static string FadeOffTimeId
			{
				get { return "FadeOffTime"; }
			}
			public static string SwitchOffDelayTimeId
			{
				get { return "SwitchOffDelayTime"; }
			}
			public static string LevelTwoSwitchOffDelayTimeId
			{
				get { return "LevelTwoSwitchOffDelayTime"; }
			}
			public static string LevelTwoId
			{
				get { return "LevelTwo"; }
			}
			public static string LevelTwoEnabledId
			{
				get { return "LevelTwoEnabled"; }
			}
		}

		public LineSwitchViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
			: base(featureId, readableName, featureVersion, featureIdExtension)
		{
			// Must come first, because SetViewModelDefaultValues indexes Parameters by key and
			// needs every entry to exist already.
			InitializeParameterDictionary();
			SetViewModelDefaultValues();
		}

		#region Clone & Copy
		/// <summary>
		///     For the Clone() Method which is intended for making temporary copies for the "is view model dirty" comparison when saving to the DB.
		/// </summary>
		private LineSwitchViewModelData(LineSwitchViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
		{
			// Builds a fresh set of Parameter objects so the clone does not share parameter
			// instances with the source; SetViewModelDefaultValues is not called, so the defaults
			// are not reapplied.
			InitializeParameterDictionary();
			Note1HighVoltageMaxValue = model.Note1HighVoltageMaxValue;
			ShowNote2 = model.ShowNote2;
			HasFadeValues = model.HasFadeValues;
			HasSecondEnabled = model.HasSecondEnabled;
			// Calls the base Copy directly rather than this class's override, so the clone path
			// skips the InvokeViewModelChanged(true) call that the override makes.
			base.Copy(model);
		}

		/// <summary>
		/// Clone - supporting FadeOn/Off and Second Fade level parameters.
		/// </summary>
		public override object Clone()
		{
			return new LineSwitchViewModelData(this);
		}

		#endregion

		/// <summary>
		/// Each typed property casts the stored Parameter to its generic type, so the type used in
		/// InitializeParameterDictionary and the cast here must agree or the getter throws
		/// InvalidCastException.
		/// </summary>
		public Parameter<int> HighVoltageLevel
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.HighVoltageLevelId];
			}
		}
		public Parameter<int> LowVoltageLevel
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.LowVoltageLevelId];
			}
		}

		public Parameter<int> MinDimLevel
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.MinDimLevelId];
			}
		}

		public Parameter<int> FadeOnTime
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.FadeOnTimeId];
			}
		}

		public Parameter<int> FadeOffTime
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.FadeOffTimeId];
			}
		}

		public Parameter<int> SwitchOffDelayTime
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.SwitchOffDelayTimeId];
			}
		}

		public Parameter<int> LevelTwoSwitchOffDelayTime
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.LevelTwoSwitchOffDelayTimeId];
			}
		}

		public Parameter<int> LevelTwo
		{
			get
			{
				return (Parameter<int>)Parameters[ParameterNames.LevelTwoId];
			}
		}

		/// <summary>
		/// The only Boolean parameter; every other accessor casts to Parameter&lt;int&gt;.
		/// </summary>
		public Parameter<bool> LevelTwoEnabled
		{
			get
			{
				return (Parameter<bool>)Parameters[ParameterNames.LevelTwoEnabledId];
			}
		}

		/// <summary>
		/// Set from the device by LineSwitchModelBinder, first from the feature version and then
		/// from the device's fade option flag when one is reported.
		/// </summary>
		public bool HasFadeValues
		{
			get;
			set;
		}

		/// <summary>
		/// LineSwitchModelBinder sets this only when FeatureVersion is at least 1; for version 0 it
		/// keeps its earlier value.
		/// </summary>
		public bool HasSecondEnabled
		{
			get;
			set;
		}

		public bool ShowNote2
		{
			get;
			set;
		}

		public int Note1HighVoltageMaxValue
		{
			get;
			set;
		}

		/// <summary>
		/// YOU MUST PASS IN THE VIEW MODEL FOR EXACTLY THE SAME CATEGORY (params at or above that supported by the Version)
		/// Compares the view model created from a device response (and thus should contain only instantiated fields)
		/// with another viewmodel created from a database response (ditto as for device) or by the application layer itself.
		/// </summary>
		public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
		{
			LineSwitchViewModelData otherModel = other as LineSwitchViewModelData;

			if (otherModel == null)
			{
				return true;
			}

			// HasEnabled and FeatureVersion are always compared; the two flags only add further
			// checks. For example, with compareEnable false and compareConfiguration true,
			// FeatureEnabled is ignored and the parameters decide the rest.
			bool returnValue = HasEnabled == otherModel.HasEnabled
			                   && FeatureVersion == otherModel.FeatureVersion;

			if (compareEnable)
			{
				returnValue &= FeatureEnabled == otherModel.FeatureEnabled;
			}

			if (compareConfiguration)
			{
				// MinDimLevel's key is passed as the one exception to the parameter comparison.
				returnValue &= this.ParametersAreEqualExcept(new List<string>() { ParameterNames.MinDimLevelId }, otherModel);
			}
			return returnValue;
		}

		/// <summary>
		/// IMPORTANT: WE DO NOT EXPECT THIS TO BE A GLOBAL Copy() METHOD - WE EXPECT TO USE IT FOR MAINLY TEMP CASES - E.G. AS PART OF A "isViewmodelDirty(vm)"
		/// </summary>
		public override void Copy(FeatureViewModel model)
		{
			// Unlike the comparison methods, a model of another type is rejected with an exception
			// here.
			LineSwitchViewModelData schedVm = model as LineSwitchViewModelData;
			if (schedVm == null)
			{
				throw new ArgumentException("ViewModel type is wrong type of feature - it should be casable to a 'LineSwitch' type");
			}
			// Plain flags are copied here because they sit outside the Parameters dictionary.
			this.Note1HighVoltageMaxValue = schedVm.Note1HighVoltageMaxValue;
			this.ShowNote2 = schedVm.ShowNote2;
			this.HasSecondEnabled = schedVm.HasSecondEnabled;
			this.HasFadeValues = schedVm.HasFadeValues;
			base.Copy(model);
			// Raised last, after the flags and the base copy are in place, so listeners see the
			// finished state.
			InvokeViewModelChanged(true);
		}

		/// <summary>
		/// Extended property equals used for Config Mode Save check only
		/// </summary>
		public override bool ExtendedEquals(FeatureViewModel other)
		{
			LineSwitchViewModelData otherModel = other as LineSwitchViewModelData;

			if (otherModel == null)
			{
				return true;
			}

			// Compares three of the plain flags and no parameters.
			return ShowNote2 == otherModel.ShowNote2
			       && Note1HighVoltageMaxValue == otherModel.Note1HighVoltageMaxValue
			       && HasFadeValues == otherModel.HasFadeValues;
		}

		/// <summary>
		/// Sealed because the constructors call it, so no derived class can override what runs
		/// during construction.
		/// </summary>
		public override sealed void InitializeParameterDictionary()
		{
			// Time parameters carry a seconds unit and level parameters a percentage unit; each
			// key matches the Parameter's own name.
			Dictionary<string, Parameter> parameterDictionary = new Dictionary<string, Parameter>
				{
					{ ParameterNames.LevelTwoEnabledId, new Parameter<bool>(ParameterNames.LevelTwoEnabledId, "", false, 30, true) },
					{ ParameterNames.SwitchOffDelayTimeId, new Parameter<int>(ParameterNames.SwitchOffDelayTimeId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Seconds} },
					{ ParameterNames.FadeOffTimeId, new Parameter<int>(ParameterNames.FadeOffTimeId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Seconds} },
					{ ParameterNames.FadeOnTimeId, new Parameter<int>(ParameterNames.FadeOnTimeId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Seconds} },
					{ ParameterNames.MinDimLevelId, new Parameter<int>(ParameterNames.MinDimLevelId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Percentage} },
					{ ParameterNames.LowVoltageLevelId, new Parameter<int>(ParameterNames.LowVoltageLevelId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Percentage} },
					{ ParameterNames.HighVoltageLevelId, new Parameter<int>(ParameterNames.HighVoltageLevelId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Percentage} },
					{ ParameterNames.LevelTwoSwitchOffDelayTimeId, new Parameter<int>(ParameterNames.LevelTwoSwitchOffDelayTimeId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Seconds} },
					{ ParameterNames.LevelTwoId, new Parameter<int>(ParameterNames.LevelTwoId, "", false, 30, true) { Unit = FeatureGenericStrings.ViewModel_Percentage} }
				};
			// Replaces the whole dictionary, discarding any earlier Parameter objects and their
			// values.
			Parameters = parameterDictionary;
		}


		/// <summary>
		/// Sets the maximum, minimum and default values for every parameter in the view model and clears the enabled flag.
		/// </summary>
		private void SetViewModelDefaultValues()
		{
			// Sets the backing field directly rather than going through a property.
			this._enabled = false;

			// Every int parameter below gets a Min of 2 together with its own Max and starting
			// Value, and LevelTwoEnabled starts as true.
			Note1HighVoltageMaxValue = 31;
			ShowNote2 = false;
			((Parameter<int>)Parameters[ParameterNames.HighVoltageLevelId]).Max = 5;
			((Parameter<int>)Parameters[ParameterNames.HighVoltageLevelId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.HighVoltageLevelId]).Value = 32;
			((Parameter<int>)Parameters[ParameterNames.LowVoltageLevelId]).Max = 5;
			((Parameter<int>)Parameters[ParameterNames.LowVoltageLevelId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.LowVoltageLevelId]).Value = 5;

			((Parameter<int>)Parameters[ParameterNames.MinDimLevelId]).Max = 5;
			((Parameter<int>)Parameters[ParameterNames.MinDimLevelId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.MinDimLevelId]).Value = 2;

			((Parameter<int>)Parameters[ParameterNames.FadeOnTimeId]).Max = 19;
			((Parameter<int>)Parameters[ParameterNames.FadeOnTimeId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.FadeOnTimeId]).Value = 2;
			((Parameter<int>)Parameters[ParameterNames.FadeOffTimeId]).Max = 19;
			((Parameter<int>)Parameters[ParameterNames.FadeOffTimeId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.FadeOffTimeId]).Value = 2;

			((Parameter<int>)Parameters[ParameterNames.SwitchOffDelayTimeId]).Max = 20;
			((Parameter<int>)Parameters[ParameterNames.SwitchOffDelayTimeId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.SwitchOffDelayTimeId]).Value = 2;
			((Parameter<bool>)Parameters[ParameterNames.LevelTwoEnabledId]).Value = true;
			((Parameter<int>)Parameters[ParameterNames.LevelTwoSwitchOffDelayTimeId]).Max = 33;
			((Parameter<int>)Parameters[ParameterNames.LevelTwoSwitchOffDelayTimeId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.LevelTwoSwitchOffDelayTimeId]).Value = 2;
			((Parameter<int>)Parameters[ParameterNames.LevelTwoId]).Max = 34;
			((Parameter<int>)Parameters[ParameterNames.LevelTwoId]).Min = 2;
			((Parameter<int>)Parameters[ParameterNames.LevelTwoId]).Value = 2;
		}
	}
}
