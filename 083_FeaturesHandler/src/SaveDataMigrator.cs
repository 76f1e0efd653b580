/*
 * Upgrades a loaded SaveData in place from an older format version to SaveData.SAVE_DATA_VERSION
 * by running a chain of single-step migrations in a fixed order. Each step acts only when
 * data.Version equals its source version, rewrites feature ids, item tables, columns and rows,
 * then raises the version by one, so a version-0 file walks through every step while a newer file
 * skips the steps below its version. The Dynadim override removal sits between the version-10 step
 * and the version-11 step, and the MTP indoor switch-off clamp runs on every call. Steps share
 * only the SaveData instance and the warnings list, which collects localized messages for the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.DataHandler;
using FeatureGenerics.FileHandler;
using FeaturesHandler.FileHandler;
using Utility;

/// <summary>
/// Holds, as constants, the feature ids, item names and column names used by the different
/// save-data versions, so each step can refer to both the old and the new spelling.
/// </summary>
internal static class SaveDataMigrator
{
	/// <summary>
	/// Lower bound for IsVersionSupported; the upper bound is SaveData.SAVE_DATA_VERSION.
	/// </summary>
	private const int MIN_SUPPORTED_VERSION = 0;
	private const string LAMP_SELECTION = "LampSelection";
	private const string LAMP_SELECTION_SELECTED_LAMP = "SelectedLamp";
	private const string LAMP_SELECTION_AVAILABLE_LAMPS = "AvailableLamps";
	private const string LAMP_SELECTION_NONE = "None";
	/// <summary>
	/// The MTP feature id per format: the version 0→1 step renames MTP_V0 to MTP_V1, and the
	/// version 1→2 step splits MTP_V1 into the outdoor and indoor ids.
	/// </summary>
	private const string MTP_V0 = "TemperatureProtectionLEDOutdoor";
	private const string MTP_V1 = "TemperatureProtection";
	private const string MTP_V2_OUTDOOR = "MTPOutdoor";
	private const string MTP_V2_INDOOR = "MTPIndoor";
	private const string MTP_VALUES = "Values";
	private const string MTP_HIGH_TEMP_PERC = "HighTempPerc";
	private const string MTP_DIM_START = "DimStart";
	private const string MTP_DIM_STOP = "DimStop";
	private const string MTP_DIM_SWITCH_OFF = "SwitchOff";
	private const string MTP_BETA = "Beta";
	private const string MTP_R = "R";
	private const string MTP_RESISTANCE = "Resistance";
	private const string MTP_CUSTOM_RESISTANCE = "Custom";
	private const string DYNADIM_LED = "DynadimmerLED";
	private const string DYNADIM_LED_SCENES = "Scenes";
	/// <summary>
	/// Scene column names before the version 0→1 step; the _V1 names below are what that step
	/// writes.
	/// </summary>
	private const string DYNADIM_LED_SCENE_HOUR_V0 = "SceneHour";
	private const string DYNADIM_LED_SCENE_MINUTE_V0 = "SceneMinute";
	private const string DYNADIM_LED_SCENE_LEVEL_V0 = "SceneLevel";
	private const string DYNADIM_LED_SCENE_HOUR_V1 = "Hour";
	private const string DYNADIM_LED_SCENE_MINUTE_V1 = "Minute";
	private const string DYNADIM_LED_SCENE_LEVEL_V1 = "DimLevel";
	private const string DYNADIM_LED_TIME_BASED = "TimeBased";
	private const string CORRIDOR_MODE = "CorridorMode";
	private const string CORRIDOR_MODE_NORMAL_LEVEL = "NormalLevel";
	private const string CORRIDOR_MODE_BACKGROUND_LEVEL = "BackgroundLevel";
	private const string EMERGENCY = "Emergency";
	private const string EMERGENCY_IN_ARC_POWER = "EmergencyLevelInArcPower";
	private const string EOL_V2 = "OLI";
	private const string EOL_V3 = "EOL";
	private const string ACTILUME_GENERAL = "ActiLumeGeneral";
	private const string ACTILUME_GENERAL_VALUES = "Values";
	private const string ACTILUME_GENERAL_SEND_HVAC_MESSAGES = "SendHvacMessages";
	private const string ACTILUME_MODE = "ActiLumeMode";
	private const string ACTILUME_SCENE = "ActiLumeScene";
	private const string ACTILUME_WIRELESS_MODE = "ActiLumeMode";
	private const string ACTILUME_WIRED_MODE = "ActiLumeWiredMode";
	private const string ACTILUME_WIRED_GENERAL_VALUES = "GeneralValues";
	private const string ACTILUME_WIRED_GROUP_VALUES = "GroupValues";
	private const string ACTILUME_WIRED_MODE_GRACE_TIMER = "GraceTimer";
	private const string ACTILUME_WIRED_MODE_GRACE_FADING = "GraceFading";
	private const string ACTILUME_WIRED_MODE_RETENTION_TIME = "RetentionTime";
	private const string ACTILUME_WIRED_SCENE = "ActiLumeWiredScene";
	private const string ACTILUME_WIRED_SCCENE_VALUES = "Values";
	private const string INTERFACE_SELECTION_AVAILABLE_INTERFACES = "AvailableInterfaces";
	private const string INTERFACE_SELECTION_OVERRIDE_INTERFACES = "OverrideInterfaces";
	private const string INTERFACE_SELECTION_LINESWITCH = "Line switch";
	private const string INTERFACE_SELECTION_ONETOTENV = "1-10V";
	private const string DALI_POWER_SUPPLY = "DaliPowerSupply";
	private const string SR_POWER_SUPPLY = "SrPowerSupply";

	/// <summary>
	/// Device display names for which MigrateDynadimOverride may drop the override item; matched
	/// exactly against IDevice.DisplayName.
	/// </summary>
	private static readonly string[] DYNADIM_OVERRIDE_AFFECTED_DEVICES = new string[] {"fxblled", "fxblout", "fxplus", };

	/// <summary>
	/// Accepts 0 through SAVE_DATA_VERSION inclusive; a version above the current one returns
	/// false.
	/// </summary>
	internal static bool IsVersionSupported(SaveData data)
	{
		return data.Version >= MIN_SUPPORTED_VERSION && data.Version <= SaveData.SAVE_DATA_VERSION;
	}

	/// <summary>
	/// Mutates data in place and appends any user messages to warnings. device must be non-null,
	/// because its DeviceProperties are read at the end even when no version step runs.
	/// </summary>
	internal static void UpgradeSaveData(SaveData data, bool ledOutdoor, DeviceLayerInterface.IDevice device, List<string> warnings)
	{
		// Captured once before any step runs, so the later gate for the version 10→11 step still
		// holds after the earlier steps have raised data.Version. Example: a version-3 file skips
		// the first three steps, then steps 3→4 through 9→10 each see the version set by the step
		// before.
		bool migrationNecessary = data.Version < SaveData.SAVE_DATA_VERSION;
		if (migrationNecessary)
		{
			MigrateFromVersion0ToVersion1(data);
			MigrateFromVersion1ToVersion2(data, ledOutdoor, warnings);
			MigrateFromVersion2ToVersion3(data);
			MigrateFromVersion3ToVersion4(data);
			MigrateFromVersion4ToVersion5(data);
			MigrateFromVersion5ToVersion6(data, device.DisplayName, device.Version);
			MigrateFromVersion6ToVersion7(data);
			MigrateFromVersion7ToVersion8(data);
			MigrateFromVersion8ToVersion9(data, device.DeviceProperties as IPropertiesInterfaceSelection);
			MigrateFromVersion9ToVersion10(data);
		}

		// Runs whether or not migration was needed, but acts only when data.Version is 10 at this
		// point; it is placed before the 10→11 step so a file just raised to 10 is handled before
		// it becomes 11.
		MigrateDynadimOverride(data, device);

		if (migrationNecessary)
		{
			MigrateFromVersion10ToVersion11(data);
		}

		// Runs on every call, so the switch-off clamp also applies to data already at the current
		// version.
		MigrateMtpIndoorSwitchOff(data, device.DeviceProperties as IPropertiesMtpIndoor);
	}

	/// <summary>
	/// Renames the version-0 MTP id and rebuilds the DynadimmerLED scene table with the new column
	/// names. Hour and minute are copied unchanged; the level is divided by 100 and rounded with
	/// Math.Round's default midpoint-to-even rule, e.g. 8450 → 84.5 → 84 and 8550 → 85.5 → 86.
	/// </summary>
	private static void MigrateFromVersion0ToVersion1(SaveData data)
	{
		if (data.Version != 0) return;

		data.Version = 1;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId == MTP_V0)
			{
				f.FeatureId = MTP_V1;
				// continue skips the DynadimmerLED check for a feature that was just renamed.
				continue;
			}

			if (f.FeatureId != DYNADIM_LED) continue;

			FeatureItemData scenes = f.ItemData[DYNADIM_LED_SCENES];

			// A new table replaces the old one rather than renaming columns, so the level column
			// can change meaning. The stored levels must be boxed ints, or the (int) cast throws
			// InvalidCastException.
			System.Data.DataTable itemTable = new System.Data.DataTable(DYNADIM_LED_SCENES);
			itemTable.Columns.Add(DYNADIM_LED_SCENE_HOUR_V1, typeof(int));
			itemTable.Columns.Add(DYNADIM_LED_SCENE_MINUTE_V1, typeof(int));
			itemTable.Columns.Add(DYNADIM_LED_SCENE_LEVEL_V1, typeof(int));

			foreach (System.Data.DataRow row in scenes.FeatureData.Rows)
			{
				int dimLevel = (int)Math.Round((int)row[DYNADIM_LED_SCENE_LEVEL_V0] / 100.0);
				itemTable.Rows.Add(row[DYNADIM_LED_SCENE_HOUR_V0], row[DYNADIM_LED_SCENE_MINUTE_V0], dimLevel);
			}
			scenes.FeatureData = itemTable;
		}
	}

	/// <summary>
	/// Splits the MTP feature into outdoor and indoor ids based on ledOutdoor, fills new items for
	/// Emergency and gives empty LampSelection tables a placeholder row.
	/// </summary>
	private static void MigrateFromVersion1ToVersion2(SaveData data, bool ledOutdoor, List<string> warnings)
	{
		if (data.Version != 1) return;

		data.Version = 2;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId == MTP_V1)
			{
				f.FeatureId = (ledOutdoor)
					? MTP_V2_OUTDOOR
					: MTP_V2_INDOOR;

				// Only the indoor variant changes its data: each stored temperature is turned into
				// a resistance by Utility.Calculation.TemperatureToResistance with fixed
				// arguments, and a localized warning is added once per converted feature. The
				// outdoor variant keeps its table as it is.
				if (!ledOutdoor)
				{
					System.Data.DataTable itemTable = new System.Data.DataTable();
					itemTable.Columns.Add(MTP_HIGH_TEMP_PERC, typeof(int));
					itemTable.Columns.Add(MTP_DIM_START, typeof(int));
					itemTable.Columns.Add(MTP_DIM_STOP, typeof(int));
					itemTable.Columns.Add(MTP_DIM_SWITCH_OFF, typeof(int));

					foreach (System.Data.DataRow row in f.ItemData[MTP_VALUES].FeatureData.Rows)
					{
						int highTempPerc = (int)row[MTP_HIGH_TEMP_PERC];
						double startDimTemperature = Convert.ToDouble((int)row[MTP_DIM_START]);
						double stopDimTemperature = Convert.ToDouble((int)row[MTP_DIM_STOP]);
						double switchOffTemperature = Convert.ToDouble((int)row[MTP_DIM_SWITCH_OFF]);
						int startDimming = Utility.Calculation.TemperatureToResistance(startDimTemperature, 3950, 7500, 0);
						int stopDimming = Utility.Calculation.TemperatureToResistance(stopDimTemperature, 3950, 7500, 0);
						int switchOff = Utility.Calculation.TemperatureToResistance(switchOffTemperature, 3950, 7500, 0);
						itemTable.Rows.Add(highTempPerc, startDimming, stopDimming, switchOff);
					}

					f.ItemData[MTP_VALUES].FeatureData = itemTable;
					warnings.Add(StringsFileHandler.LocalizedText2);
				}
			}

			// Checked after the rename above, so a feature just renamed to the indoor id is
			// rebuilt a second time in the same iteration, now with Beta and R columns. Those
			// columns are filled with 3950 and 7500, the same numbers passed to the conversion
			// above.
			if (f.FeatureId == MTP_V2_INDOOR)
			{
				System.Data.DataTable itemTable = new System.Data.DataTable();
				itemTable.Columns.Add(MTP_HIGH_TEMP_PERC, typeof(int));
				itemTable.Columns.Add(MTP_DIM_START, typeof(int));
				itemTable.Columns.Add(MTP_DIM_STOP, typeof(int));
				itemTable.Columns.Add(MTP_DIM_SWITCH_OFF, typeof(int));
				itemTable.Columns.Add(MTP_BETA, typeof(int));
				itemTable.Columns.Add(MTP_R, typeof(int));

				foreach (System.Data.DataRow row in f.ItemData[MTP_VALUES].FeatureData.Rows)
				{
					int highTempPerc = (int)row[MTP_HIGH_TEMP_PERC];
					int startDimming = (int)row[MTP_DIM_START];
					int stopDimming = (int)row[MTP_DIM_STOP];
					int switchOff = (int)row[MTP_DIM_SWITCH_OFF];
					itemTable.Rows.Add(highTempPerc, startDimming, stopDimming, switchOff, 3950, 7500);
				}

				f.ItemData[MTP_VALUES].FeatureData = itemTable;
			}

			if (f.FeatureId == EMERGENCY)
			{
				// Adds the arc-power flag as a one-row table set to false, only when the item is
				// missing, so running over data that already has it changes nothing.
				if (!f.ItemData.ContainsKey(EMERGENCY_IN_ARC_POWER))
				{
					System.Data.DataTable itemTable = new System.Data.DataTable(EMERGENCY_IN_ARC_POWER);
					itemTable.Columns.Add(EMERGENCY_IN_ARC_POWER, typeof(bool));
					itemTable.Rows.Add(false);
					FeatureItemData itemData = new FeatureItemData { ItemName = EMERGENCY_IN_ARC_POWER, FeatureData = itemTable };
					f.ItemData.Add(EMERGENCY_IN_ARC_POWER, itemData);
				}
			}

			// An empty SelectedLamp or AvailableLamps table gets one row of (0, "None", 0), filled
			// by column position, so later code always finds at least one row.
			if (f.FeatureId == LAMP_SELECTION)
			{
				System.Data.DataTable selectedLamp = f.ItemData[LAMP_SELECTION_SELECTED_LAMP].FeatureData;
				if (selectedLamp.Rows.Count == 0)
				{
					selectedLamp.Rows.Add(0, LAMP_SELECTION_NONE, 0);
				}

				System.Data.DataTable availableLamps = f.ItemData[LAMP_SELECTION_AVAILABLE_LAMPS].FeatureData;
				if (availableLamps.Rows.Count == 0)
				{
					availableLamps.Rows.Add(0, LAMP_SELECTION_NONE, 0);
				}
			}
		}
	}

	/// <summary>
	/// Converts the corridor normal and background levels from light level to arc power with
	/// Utility.Dali.LightLevelToArcPower, reading only row 0 of each table, which therefore must
	/// exist. Each item is replaced by a fresh one-column int table.
	/// </summary>
	private static void MigrateFromVersion2ToVersion3(SaveData data)
	{
		if (data.Version != 2) return;

		data.Version = 3;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId == CORRIDOR_MODE)
			{
				int normalLevel = Utility.Dali.LightLevelToArcPower((int)f.ItemData[CORRIDOR_MODE_NORMAL_LEVEL].FeatureData.Rows[0][CORRIDOR_MODE_NORMAL_LEVEL]);
				int backgroundLevel = Utility.Dali.LightLevelToArcPower((int)f.ItemData[CORRIDOR_MODE_BACKGROUND_LEVEL].FeatureData.Rows[0][CORRIDOR_MODE_BACKGROUND_LEVEL]);

				System.Data.DataTable itemTable = new System.Data.DataTable();
				itemTable.Columns.Add(CORRIDOR_MODE_NORMAL_LEVEL, typeof(int));
				itemTable.Rows.Add(normalLevel);
				f.ItemData[CORRIDOR_MODE_NORMAL_LEVEL].FeatureData = itemTable;

				itemTable = new System.Data.DataTable();
				itemTable.Columns.Add(CORRIDOR_MODE_BACKGROUND_LEVEL, typeof(int));
				itemTable.Rows.Add(backgroundLevel);
				f.ItemData[CORRIDOR_MODE_BACKGROUND_LEVEL].FeatureData = itemTable;
			}

			if (f.FeatureId == EOL_V2)
			{
				f.FeatureId = EOL_V3;
			}

			// Applies to every feature regardless of id; the version 8→9 step later tests
			// FeatureVersion == 1 to choose how to rebuild the interface list.
			f.FeatureVersion = 1;
		}
	}

	/// <summary>
	/// Adds a TimeBased item set to true to DynadimmerLED when it is absent, and a string
	/// Resistance column to the MTP indoor values table.
	/// </summary>
	private static void MigrateFromVersion3ToVersion4(SaveData data)
	{
		if (data.Version != 3) return;

		data.Version = 4;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId == DYNADIM_LED)
			{
				if (!f.ItemData.ContainsKey(DYNADIM_LED_TIME_BASED))
				{
					System.Data.DataTable itemTable = new System.Data.DataTable(DYNADIM_LED_TIME_BASED);
					itemTable.Columns.Add(DYNADIM_LED_TIME_BASED, typeof(bool));
					itemTable.Rows.Add(true);
					FeatureItemData itemData = new FeatureItemData { ItemName = DYNADIM_LED_TIME_BASED, FeatureData = itemTable };
					f.ItemData.Add(DYNADIM_LED_TIME_BASED, itemData);
				}
			}

			if (f.FeatureId == MTP_V2_INDOOR)
			{
				FeatureItemData values = f.ItemData[MTP_VALUES];
				System.Data.DataTable itemTable = values.FeatureData;
				// Columns.Add throws DuplicateNameException if the column already exists. Existing
				// rows start with DBNull in the new column and are filled below only for a one-row
				// table.
				itemTable.Columns.Add(MTP_RESISTANCE, typeof(string));
				if (itemTable.Rows.Count != 1) continue;
				itemTable.Rows[0][MTP_RESISTANCE] = MTP_CUSTOM_RESISTANCE;
			}
		}
	}

	/// <summary>
	/// Adds a false SendHvacMessages column to the ActiLume general values when it is missing; row
	/// 0 of that table must exist.
	/// </summary>
	private static void MigrateFromVersion4ToVersion5(SaveData data)
	{
		if (data.Version != 4) return;

		data.Version = 5;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId != ACTILUME_GENERAL) continue;

			if (!f.ItemData[ACTILUME_GENERAL_VALUES].FeatureData.Columns.Contains(ACTILUME_GENERAL_SEND_HVAC_MESSAGES))
			{
				f.ItemData[ACTILUME_GENERAL_VALUES].FeatureData.Columns.Add(ACTILUME_GENERAL_SEND_HVAC_MESSAGES, typeof(bool));
				f.ItemData[ACTILUME_GENERAL_VALUES].FeatureData.Rows[0][ACTILUME_GENERAL_SEND_HVAC_MESSAGES] = false;
			}
		}
	}

	/// <summary>
	/// Replaces per-scene feature ids such as "ActiLumeWiredMode3" with the base id and moves the
	/// number into FeatureIdExtension, e.g. "ActiLumeWiredMode3" → id "ActiLumeWiredMode",
	/// extension 3. Wired mode and scene tables also receive values taken from device-specific
	/// defaults.
	/// </summary>
	private static void MigrateFromVersion5ToVersion6(SaveData data, string typeName, string firmwareVersion)
	{
		if (data.Version != 5) return;

		// Defaults are looked up once from the device type name and firmware version, then indexed
		// per scene inside the loop.
		var DefaultsWired = FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults.ActiLumeWiredModeDefaultsFactory.GetDefaults(typeName, firmwareVersion);
		var DefaultsWiredScene = FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults.ActiLumeWiredSceneDefaultsFactory.GetDefaults(typeName, firmwareVersion);

		data.Version = 6;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId.StartsWith(ACTILUME_WIRED_MODE))
			{
				// The id must end in a number: Replace strips the prefix text, and an id equal to
				// the bare prefix leaves an empty string, which int.Parse rejects with a
				// FormatException.
				int scene = int.Parse(f.FeatureId.Replace(ACTILUME_WIRED_MODE, string.Empty));

				// The three grace and retention columns are added together and filled from the
				// defaults for this scene in row 0, only when GraceTimer is absent.
				if (!f.ItemData[ACTILUME_WIRED_GENERAL_VALUES].FeatureData.Columns.Contains(ACTILUME_WIRED_MODE_GRACE_TIMER))
				{
					f.ItemData[ACTILUME_WIRED_GENERAL_VALUES].FeatureData.Columns.Add(ACTILUME_WIRED_MODE_GRACE_TIMER, typeof(int));
					f.ItemData[ACTILUME_WIRED_GENERAL_VALUES].FeatureData.Columns.Add(ACTILUME_WIRED_MODE_GRACE_FADING, typeof(bool));
					f.ItemData[ACTILUME_WIRED_GENERAL_VALUES].FeatureData.Columns.Add(ACTILUME_WIRED_MODE_RETENTION_TIME, typeof(int));

					f.ItemData[ACTILUME_WIRED_GENERAL_VALUES].FeatureData.Rows[0][ACTILUME_WIRED_MODE_GRACE_TIMER] = DefaultsWired.GetGraceTimer(scene);
					f.ItemData[ACTILUME_WIRED_GENERAL_VALUES].FeatureData.Rows[0][ACTILUME_WIRED_MODE_GRACE_FADING] = DefaultsWired.GetGraceFading(scene);
					f.ItemData[ACTILUME_WIRED_GENERAL_VALUES].FeatureData.Rows[0][ACTILUME_WIRED_MODE_RETENTION_TIME] = DefaultsWired.GetRetentionTime(scene);
				}

				// A group table with exactly four rows (groups 0 to 3) gets a fifth row for group
				// index 4 from the defaults, filled by column position; other row counts are left
				// alone.
				if (f.ItemData[ACTILUME_WIRED_GROUP_VALUES].FeatureData.Rows.Count == 4)
				{
					f.ItemData[ACTILUME_WIRED_GROUP_VALUES].FeatureData.Rows.Add(DefaultsWired.GetOccupancyMode(scene, 4),
																				 DefaultsWired.GetDaylightOverride(scene, 4),
																				 DefaultsWired.GetDaylightSwitching(scene, 4),
																				 DefaultsWired.GetDaylightRegulation(scene, 4),
																				 DefaultsWired.GetDaylightRegulationOffset(scene, 4),
																				 DefaultsWired.GetSwitchOnLevel(scene, 4));
				}

				f.FeatureIdExtension = int.Parse(f.FeatureId.Replace(ACTILUME_WIRED_MODE, string.Empty));
				f.FeatureId = ACTILUME_WIRED_MODE;

				continue;
			}

			if (f.FeatureId.StartsWith(ACTILUME_WIRED_SCENE))
			{
				int scene = int.Parse(f.FeatureId.Replace(ACTILUME_WIRED_SCENE, string.Empty));

				// Same rule as the wired mode groups: a four-row scene table gets the defaults for
				// index 4 appended.
				if (f.ItemData[ACTILUME_WIRED_SCCENE_VALUES].FeatureData.Rows.Count == 4)
				{
					f.ItemData[ACTILUME_WIRED_SCCENE_VALUES].FeatureData.Rows.Add(DefaultsWiredScene.GetDimBehavior(scene, 4),
																				  DefaultsWiredScene.GetDimLevel(scene, 4));
				}

				f.FeatureIdExtension = int.Parse(f.FeatureId.Replace(ACTILUME_WIRED_SCENE, string.Empty));
				f.FeatureId = ACTILUME_WIRED_SCENE;

				continue;
			}

			if (f.FeatureId.StartsWith(ACTILUME_MODE))
			{
				f.FeatureIdExtension = int.Parse(f.FeatureId.Replace(ACTILUME_MODE, string.Empty));
				f.FeatureId = ACTILUME_MODE;
				continue;
			}

			if (f.FeatureId.StartsWith(ACTILUME_SCENE))
			{
				f.FeatureIdExtension = int.Parse(f.FeatureId.Replace(ACTILUME_SCENE, string.Empty));
				f.FeatureId = ACTILUME_SCENE;
				continue;
			}

			if (f.FeatureId.StartsWith(ACTILUME_WIRELESS_MODE))
			{
				f.FeatureIdExtension = int.Parse(f.FeatureId.Replace(ACTILUME_WIRELESS_MODE, string.Empty));
				f.FeatureId = ACTILUME_WIRELESS_MODE;
				continue;
			}
		}
	}

	/// <summary>
	/// In the two interface selection features, rewrites the display labels stored in the first
	/// column to feature ids. Available interfaces map both the line switch and 1-10V labels;
	/// override interfaces map only the line switch label.
	/// </summary>
	private static void MigrateFromVersion6ToVersion7(SaveData data)
	{
		if (data.Version != 6) return;

		data.Version = 7;

		foreach (FeatureData f in data.Features)
		{
			if ((f.FeatureId != Utility.FeatureSet.ControlsInterfaceSelection.FeatureId) &&
				(f.FeatureId != Utility.FeatureSet.InterfaceSelection.FeatureId))
			{
				continue;
			}

			if (f.ItemData.ContainsKey(INTERFACE_SELECTION_AVAILABLE_INTERFACES))
			{
				foreach (System.Data.DataRow row in f.ItemData[INTERFACE_SELECTION_AVAILABLE_INTERFACES].FeatureData.Rows)
				{
					if (row[0].ToString() == INTERFACE_SELECTION_LINESWITCH)
					{
						row[0] = Utility.FeatureSet.LineSwitch.FeatureId;
					}
					else if (row[0].ToString() == INTERFACE_SELECTION_ONETOTENV)
					{
						row[0] = Utility.FeatureSet.MinDimLevelOneToTenVolt.FeatureId;
					}
				}
			}

			if (f.ItemData.ContainsKey(INTERFACE_SELECTION_OVERRIDE_INTERFACES))
			{
				foreach (System.Data.DataRow row in f.ItemData[INTERFACE_SELECTION_OVERRIDE_INTERFACES].FeatureData.Rows)
				{
					if (row[0].ToString() == INTERFACE_SELECTION_LINESWITCH)
					{
						row[0] = Utility.FeatureSet.LineSwitch.FeatureId;
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds a DaylightRegulationCutoff byte column set to 1 in row 0 of the wired mode general
	/// values when it is missing.
	/// </summary>
	private static void MigrateFromVersion7ToVersion8(SaveData data)
	{
		if (data.Version != 7) return;

		data.Version = 8;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId != Utility.FeatureSet.ActiLumeWiredMode.FeatureId) continue;

			if (!f.ItemData[Utility.FeatureSet.ActiLumeWiredMode.GeneralValues].FeatureData.Columns.Contains(Utility.FeatureSet.ActiLumeWiredMode.DaylightRegulationCutoff))
			{
				f.ItemData[Utility.FeatureSet.ActiLumeWiredMode.GeneralValues].FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWiredMode.DaylightRegulationCutoff, typeof(byte));
				f.ItemData[Utility.FeatureSet.ActiLumeWiredMode.GeneralValues].FeatureData.Rows[0][Utility.FeatureSet.ActiLumeWiredMode.DaylightRegulationCutoff] = 1;
			}
		}
	}

	/// <summary>
	/// Turns the stored SelectedInterface, an int index, into the string id of the interface it
	/// pointed to by rebuilding the list that index referred to. properties must be non-null
	/// whenever the resolver is not used or returns nothing, and data.DeviceInfo must be non-null.
	/// </summary>
	private static void MigrateFromVersion8ToVersion9(SaveData data, IPropertiesInterfaceSelection properties)
	{
		if (data.Version != 8) return;

		data.Version = 9;
		bool knownVersion = (data.DeviceInfo.DeviceName != null) && (data.DeviceInfo.DeviceVersion != null);

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId == Utility.FeatureSet.ControlsInterfaceSelection.FeatureId)
			{
				int iAvailable = (int) f.ItemData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface].FeatureData.Rows[0][Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface];
				List<string> available = new List<string>();
				List<string> interfaceSelectionValues = new List<string>();
				// With a stored device name and version, the list comes from
				// DeviceInterfaceResolver, and properties.AvailableInterfaces is used only when
				// that list is empty; without them, the properties are used directly.
				if (knownVersion)
				{
					available = DeviceInterfaceResolver.ResolveInterfaces(data.DeviceInfo);
					if (!available.Any())
					{
						if (properties.AvailableInterfaces != null)
						{
							available = properties.AvailableInterfaces;
						}
					}
				}
				else
				{
					if (properties.AvailableInterfaces != null)
					{
						available = properties.AvailableInterfaces;
					}
				}

				// Feature version 1 lists line switch, then the available interfaces, then 1-10V.
				// Later versions prepend line switch only when 1-10V is not already available. In
				// both cases the list has at least one entry, so index 0 below is always valid.
				if (f.FeatureVersion == 1)
				{
					interfaceSelectionValues.Add(Utility.FeatureSet.LineSwitch.FeatureId);
					interfaceSelectionValues.AddRange(available);
					interfaceSelectionValues.Add(Utility.FeatureSet.MinDimLevelOneToTenVolt.FeatureId);
				}
				else
				{
					if (!available.Contains(Utility.FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
					{
						interfaceSelectionValues.Add(Utility.FeatureSet.LineSwitch.FeatureId);
					}
					interfaceSelectionValues.AddRange(available);
				}

				// An index past the end falls back to 0. Example: version 1 with available [A, B]
				// gives [LineSwitch, A, B, 1-10V]; index 2 selects B, and index 5 becomes 0 and
				// selects LineSwitch.
				if ((interfaceSelectionValues.Count - 1) < iAvailable)
				{
					iAvailable = 0;
				}
				string available_NewValue = interfaceSelectionValues[iAvailable];

				// The column changes type from int to string, so the table is cleared and the
				// column is dropped and re-added before the single new row is written.
				f.ItemData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface].FeatureData.Clear();
				f.ItemData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface].FeatureData.Columns.Remove(Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface);
				f.ItemData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface].FeatureData.Columns.Add(Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface, typeof(string));
				f.ItemData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface].FeatureData.Rows.Add(available_NewValue);
			}

			// Runs after the conversion above for the same feature, so only features that already
			// carried the current id have their selection rewritten in this pass.
			if (f.FeatureId == LegacyFeatureId.INTERFACE_SELECTION)
			{
				f.FeatureId = Utility.FeatureSet.ControlsInterfaceSelection.FeatureId;
			}
		}
	}

	/// <summary>
	/// Raises OemTraceability from feature version 3 to 5, and in the Owp enabled-features list
	/// replaces each DaliPowerSupply id with the SrPowerSupply id. Values are compared with
	/// object.Equals, which compares boxed strings by value.
	/// </summary>
	private static void MigrateFromVersion9ToVersion10(SaveData data)
	{
		if (data.Version != 9) return;

		data.Version = 10;

		foreach (FeatureData f in data.Features)
		{
			if (f.FeatureId == Utility.FeatureSet.OemTraceability.FeatureId && f.FeatureVersion == 3)
			{
				f.FeatureVersion = 5;
			}

			if (f.FeatureId == Utility.FeatureSet.Owp.FeatureId && f.ItemData.ContainsKey(Utility.FeatureSet.Owp.EnabledFeatures))
			{
				System.Data.DataTable enabledFeatures = f.ItemData[Utility.FeatureSet.Owp.EnabledFeatures].FeatureData;
				for (int i = 0; i < enabledFeatures.Rows.Count; i++)
				{
					if (enabledFeatures.Rows[i][Utility.FeatureSet.Owp.EnabledFeatures].Equals(Utility.FeatureSet.DaliPowerSupply.FeatureId))
					{
						enabledFeatures.Rows[i][Utility.FeatureSet.Owp.EnabledFeatures] = Utility.FeatureSet.SrPowerSupply.FeatureId;
					}
				}
			}
		}
	}

	/// <summary>
	/// For the listed devices, removes the Override item from the Dynadim or dual-channel feature
	/// when the data was saved by tool version 3.12 or later and the device properties report
	/// ShowOverride as false. A null device or display name matches no entry.
	/// </summary>
	private static void MigrateDynadimOverride(SaveData data, DeviceLayerInterface.IDevice device)
	{
		if (data.Version != 10) return;

		if (DYNADIM_OVERRIDE_AFFECTED_DEVICES.Contains(device?.DisplayName) &&
			data.Features.Any(f => f.FeatureId == Utility.FeatureSet.Dynadim.FeatureId))
		{
			// This return, like the one below it, leaves the whole method, so the dual-channel
			// block is not reached either.
			if (!IsMigrationNecessary(data.ToolVersion)) return;

			FeatureData dimInfo = data.Features.FirstOrDefault(f => f.FeatureId == Utility.FeatureSet.Dynadim.FeatureId);
			// The pattern match binds dynadimProperties only when the device properties implement
			// IPropertiesDynadimmer. dimInfo is non-null here because Any found a matching
			// feature.
			if (!(device?.DeviceProperties is IPropertiesDynadimmer dynadimProperties && dimInfo.ItemKeys.Contains(Utility.FeatureSet.Dynadim.Override)))
			{
				return;
			}

			MigrateToRemoveOverride(dynadimProperties, dimInfo);
		}

		if (DYNADIM_OVERRIDE_AFFECTED_DEVICES.Contains(device?.DisplayName) &&
			data.Features.Any(f => f.FeatureId == Utility.FeatureSet.DynadimmerDualChannel.FeatureId))
		{
			if (!IsMigrationNecessary(data.ToolVersion)) return;

			FeatureData dualChannelInfo = data.Features.FirstOrDefault(f => f.FeatureId == Utility.FeatureSet.DynadimmerDualChannel.FeatureId);
			if (!(device?.DeviceProperties is IPropertiesDynadimmerDualChannel dualChannelProperties && dualChannelInfo.ItemKeys.Contains(Utility.FeatureSet.DynadimmerDualChannel.Override)))
			{
				return;
			}

			MigrateToRemoveOverride(dualChannelProperties, dualChannelInfo);
		}
	}

	/// <summary>
	/// Reads the first two dot-separated parts as major and minor. Returns true for major &gt; 3 or
	/// major 3 with minor &gt; 11: "3.12.0" → true, "3.11.5" → false, "4.0" → true. A string with
	/// fewer than two parts or a non-numeric part throws.
	/// </summary>
	private static bool IsMigrationNecessary(string toolVersion)
	{
		int version = Convert.ToInt32(toolVersion.Split('.')[0]);
		int subVersion = Convert.ToInt32(toolVersion.Split('.')[1]);
		if (version == 3 && subVersion > 11)
		{
			return true;
		}
		return version > 3;
	}

	/// <summary>
	/// ShowOverride null or true leaves the data unchanged. Otherwise the override is removed from
	/// ItemData, ItemKeys and ItemValues together, so the three views of the feature's items stay
	/// consistent.
	/// </summary>
	private static void MigrateToRemoveOverride(IPropertiesDynadimmer dynadimProperties, FeatureData featureData)
	{
		if (dynadimProperties.ShowOverride != null && !dynadimProperties.ShowOverride.Value)
		{
			featureData.ItemData.Remove(Utility.FeatureSet.Dynadim.Override);
			featureData.ItemKeys = featureData.ItemKeys.Where(key => key != Utility.FeatureSet.Dynadim.Override).ToArray();
			featureData.ItemValues = featureData.ItemValues.Where(value => value.ItemName != Utility.FeatureSet.Dynadim.Override).ToArray();
		}
	}

	/// <summary>
	/// Same removal as the overload above, using the dual-channel property and item names.
	/// </summary>
	private static void MigrateToRemoveOverride(IPropertiesDynadimmerDualChannel dynadimProperties, FeatureData featureData)
	{
		if (dynadimProperties.ShowOverride != null && !dynadimProperties.ShowOverride.Value)
		{
			featureData.ItemData.Remove(Utility.FeatureSet.DynadimmerDualChannel.Override);
			featureData.ItemKeys = featureData.ItemKeys.Where(key => key != Utility.FeatureSet.DynadimmerDualChannel.Override).ToArray();
			featureData.ItemValues = featureData.ItemValues.Where(value => value.ItemName != Utility.FeatureSet.DynadimmerDualChannel.Override).ToArray();
		}
	}

	/// <summary>
	/// Only raises the version number; it is gated in UpgradeSaveData so it runs after
	/// MigrateDynadimOverride has had its chance to act at version 10.
	/// </summary>
	private static void MigrateFromVersion10ToVersion11(SaveData data)
	{
		if (data.Version != 10) return;
		data.Version = 11;
	}

	/// <summary>
	/// Raises the SwitchOff value in row 0 of each MTP indoor values table to the device's
	/// MinimumDimLevel when the stored value is lower, e.g. minimum 80 and stored 70 → 80, while a
	/// stored 90 stays. Nothing happens when the device lacks IPropertiesMtpIndoor or the minimum
	/// is null, and tables without a SwitchOff column are skipped.
	/// </summary>
	private static void MigrateMtpIndoorSwitchOff(SaveData data, IPropertiesMtpIndoor properties)
	{
		int? overrideTemp = properties?.MinimumDimLevel;
		if (overrideTemp != null)
		{
			foreach (FeatureData f in data.Features)
			{
				if (!f.FeatureId.Equals(Utility.FeatureSet.MtpIndoor.FeatureId)) continue;
				if (!f.ItemData[Utility.FeatureSet.MtpIndoor.Values].FeatureData.Columns.Contains(MTP_DIM_SWITCH_OFF)) continue;
				if ((int)f.ItemData[Utility.FeatureSet.MtpIndoor.Values].FeatureData.Rows[0][MTP_DIM_SWITCH_OFF] >= overrideTemp.Value) continue;
				f.ItemData[Utility.FeatureSet.MtpIndoor.Values].FeatureData.Rows[0][MTP_DIM_SWITCH_OFF] = overrideTemp.Value;
			}
		}
	}
}
