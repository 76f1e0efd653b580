/*
 * Connects the energy-meter view model to two kinds of data: a stored configuration that holds
 * only the ResetEnabled flag, and live values exchanged through a device script. LoadFeatureModel
 * and SaveFeatureData pass that flag back and forth through a one-row table keyed by a single
 * name. ReadConfiguration picks which values to request by testing the runtime type of Script.
 * HandleFeatureDataReceived copies each reply into TempModel and then rebuilds its Values list.
 * WriteConfiguration works on Model, not TempModel, and sends a reset request only when both
 * AutoResetEnergy and ResetEnabled are set.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.DataHandler;

using System.Data;

using FeatureEnergyMeter;

using Utility;

/// <summary>
/// Helper class for the EnergyMeter feature
///
/// This class implements the business logic for the EnergyMeter feature.
/// </summary>
internal class EnergyMeterFeature : EnergyMeterHandlerBase
{
    #region Lifecycle

    public EnergyMeterFeature(EnergyMeterViewModel viewModel, int scriptVersion)
        : base(viewModel, FeatureSet.EnergyMeter, scriptVersion)
    { }
    #endregion

    #region Properties

    /// <summary>
    /// Typed view of Model, used by load, save and write. The cast throws InvalidCastException if
    /// Model holds another data type.
    /// </summary>
    private EnergyMeterViewModelData EnergyMeterViewModelData
    {
        get { return (EnergyMeterViewModelData)Model; }
    }

    /// <summary>
    /// Typed view of TempModel. Every received-data handler below writes here, so incoming values
    /// stay apart from Model.
    /// </summary>
    private EnergyMeterViewModelData TempEnergyMeterViewModelData
    {
        get { return (EnergyMeterViewModelData)TempModel; }
    }

    #endregion

    #region Operations

    /// <summary>
    /// Validates the data in the model. The model properties were set in the ViewModel.
    /// </summary>
    /// <returns> Returns whether the data that the model contains can be saved or not.</returns>
    public bool HasValidModel()
    {
        // Validate all values:
        return Model.IsValid;
    }

    /// <summary>
    /// Loads the values of the schema in which all needed information for the visualisation
    /// where excluded before into FeatureData.
    /// </summary>
    /// <param name="data"> Featuredata</param>
    /// <param name="allowLoadingEnabled">Indicates values can be loaded from the stored ones</param>
    /// <param name="allowLoadingConfiguration">Indicates feature configuration can be loaded from the stored ones</param>
    /// <returns>Returns new model</returns>
    public FeatureViewModel LoadFeatureModel(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // The ResetEnabled item is required. Without it an error is raised and null is returned,
        // so callers must handle a null model.
        if (!data.ItemData.ContainsKey(FeatureSet.EnergyMeter.ResetEnabled))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId),
                                null);
            return null;
        }

        // Works on a clone so the current Model stays unchanged. When allowLoadingConfiguration is
        // false, the clone keeps the current ResetEnabled value.
        EnergyMeterViewModelData newModel = (EnergyMeterViewModelData)Model.Clone();

        // Set ResetEnabled
        if (allowLoadingConfiguration)
        {
            FeatureItemData tempEnergyMeter = data.ItemData[FeatureSet.EnergyMeter.ResetEnabled];
            // Reads the first row only. The stored value must be a boxed bool, which is how
            // SaveFeatureData writes it, or the unboxing cast throws; an empty table throws on
            // Rows[0].
            newModel.ResetEnabled.Value = (bool)(tempEnergyMeter.FeatureData.Rows[0][FeatureSet.EnergyMeter.ResetEnabled]);
        }

        newModel.Validate();

        return newModel;
    }

    /// <summary>
    /// Loads the values of the schema in which all needed information for the visualisation
    /// where excluded before into FeatureData.
    /// </summary>
    /// <param name="allowSaving">Indicates values can be saved</param>
    /// <returns>Featuredata object</returns>
    public FeatureData SaveFeatureData(bool allowSaving)
    {
        FeatureItemData tempItemData;

        // The result always carries the feature id, extension and version. An invalid or
        // disallowed save therefore returns an object with an empty ItemData rather than null.
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // Save only if the data are valid
        if (EnergyMeterViewModelData.IsValid)
        {
            // Check if saving is allowed
            if (allowSaving)
            {
                // The table name, column name and item key all use the ResetEnabled name, which is
                // the key LoadFeatureModel checks for and reads back.
                DataTable dataTableEnergyMeter = new DataTable(FeatureSet.EnergyMeter.ResetEnabled);
                dataTableEnergyMeter.Columns.Add(FeatureSet.EnergyMeter.ResetEnabled, typeof(bool));
                tempItemData = new FeatureItemData { ItemName = FeatureSet.EnergyMeter.ResetEnabled, FeatureData = dataTableEnergyMeter };
                // The row is added after the item is built, but the item holds this same table
                // reference, so the row is still included.
                dataTableEnergyMeter.Rows.Add(EnergyMeterViewModelData.ResetEnabled.Value);
                data.ItemData.Add(tempItemData.ItemName, tempItemData);
            }
        }
        // Can't save: input error(s) occurred.
        else
        {
            // Invalid data raises an error, but the empty FeatureData built above is still
            // returned.
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId),
                            null);
        }

        return data;
    }

    #endregion

	#region CF-API with other version of the scrip parser

	public override void ReadConfiguration()
	{
		// The script type decides the protocol. An EnergyValuesScriptBase gets one combined Values
		// request; any other script is cast to EnergyMeterScriptBase2 and gets per-value requests.
		if (Script as EnergyValuesScriptBase != null)
		{
			// Only the EnergyValuesReader subtype can issue the request. Other
			// EnergyValuesScriptBase scripts request nothing here.
			EnergyValuesReader energyScriptV5 = Script as EnergyValuesReader;
			if (energyScriptV5 != null)
			{
				ExecuteReadWriteFunction(delegate()
				{
					energyScriptV5.RequestValues(ReadNode);
				}, FeatureSet.EnergyMeter.Values);
			}
		}
		else
		{
			// Init read nodes
			EnergyMeterScriptBase2 script = (EnergyMeterScriptBase2)Script;
			// The direct cast above throws if Script is neither kind. The optional
			// PowerConsumptionMeter and UnitEnergyMeter subtypes add further requests below.
			PowerConsumptionMeter energyScriptV2 = script as PowerConsumptionMeter;

			// Ask for EnergyConsumed and EnergyConsumedTotal
			ExecuteReadWriteFunction(delegate()
			{
				// Each request is paired with the item name that the Energy_Handle methods compare
				// featureName against when matching the reply.
				script.RequestConsumedRead(ReadNode);
			}, FeatureSet.EnergyMeter.EnergyConsumed);

			ExecuteReadWriteFunction(delegate()
			{
				script.RequestConsumedTotalRead(ReadNode);
			}, FeatureSet.EnergyMeter.EnergyConsumedTotal);

			// Actual power is requested only from PowerConsumptionMeter scripts.
			if (energyScriptV2 != null)
			{
				ExecuteReadWriteFunction(delegate()
				{
					energyScriptV2.ReadActualPowerConsumption(ReadNode);
				}, FeatureSet.EnergyMeter.ActualPowerConsumption);
			}

			// Unit requests go only to UnitEnergyMeter scripts. For other scripts,
			// SetEnergyConsumedUnit and SetEnergyConsumedTotalUnit are never reached.
			UnitEnergyMeter energyScriptV4 = script as UnitEnergyMeter;
			if (energyScriptV4 != null)
			{
				ExecuteReadWriteFunction(delegate()
				{
					energyScriptV4.ReadUnitOfEnergyConsumed(ReadNode);
				}, FeatureSet.EnergyMeter.UnitOfEnergyConsumed);

				ExecuteReadWriteFunction(delegate()
				{
					energyScriptV4.ReadUnitOfEnergyConsumedTotal(ReadNode);
				}, FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal);
			}
		}
	}

    public override void WriteConfiguration()
    {
        // A reset is sent only when AutoResetEnergy and ResetEnabled are both true; otherwise
        // nothing is written.
        if (EnergyMeterViewModelData.AutoResetEnergy)
        {
			if (EnergyMeterViewModelData.ResetEnabled.Value)
			{
				// Reset energy counter
				ExecuteReadWriteFunction(delegate ()
				{
					((EnergyMeterScriptBase2)Script).RequestReset(WriteNode);
				}, FeatureSet.EnergyMeter.EnergyConsumed);
				// Model is updated right after the request call, not from a device reply. Energy
				// is zeroed and ResetEnabled cleared so the next WriteConfiguration does not reset
				// again.
				EnergyMeterViewModelData.Energy.Value = 0;
				EnergyMeterViewModelData.ResetEnabled.Value = false;
			}
        }
    }

	#endregion

	#region Comm-Handling

	/// <summary>
	/// Handles the received featureData
	/// </summary>
	/// <param name="featureName"></param>
	public override void HandleFeatureDataReceived(string featureName)
	{
		// check featureData
		DataTable featureData = Script.GetData(featureName);

		// Both handlers run for every reply. Each filters by script type and by featureName, so a
		// reply for an unrelated item leaves TempModel unchanged.
		HandleEnergyMeterConsumed(featureName, featureData);
		HandleEnergyMeterValues(featureName);
		// Values is rebuilt from TempModel after every reply, whatever its name, using the
		// provider chosen by ScriptVersion.
		TempEnergyMeterViewModelData.Values = EnergyMeterValueProviderFactory.Create(ScriptVersion).BuildValues(TempEnergyMeterViewModelData);
	}

	private void HandleEnergyMeterValues(string featureName)
	{
		// asking for energy meter values
		if (Script as EnergyValuesScriptBase != null)
		{
			if (featureName == FeatureSet.EnergyMeter.Values)
			{
				// Fetches the same table the caller already read. All twelve fields come from row
				// 0 of this one table, so a Values reply missing any column throws before the
				// later handlers run.
				DataTable data = Script.GetData(featureName);

				EnergyMeter_HandleActiveEnergy(data);
				EnergyMeter_HandleActiveEnergyResettable(data);
				EnergyMeter_HandleUnitForPower(data);
				EnergyMeter_HandleActivePower(data);
				EnergyMeter_HandleUnitForEnergy(data);
				EnergyMeter_HandleUnitForEnergyResettable(data);
				EnergyMeter_HandleApparentEnergy(data);
				EnergyMeter_HandleApparentEnergyResettable(data);
				EnergyMeter_HandleApparentPower(data);
				EnergyMeter_HandleActiveEnergyLoadside(data);
				EnergyMeter_HandleActiveEnergyLoadsideResettable(data);
				EnergyMeter_HandleActivePowerLoadside(data);
			}
		}
	}

	/// <summary>
	/// handles featuredata of the older script versions
	/// </summary>
	/// <param name="featureName">featurename</param>
	/// <param name="featureData">featuredata</param>
	private void HandleEnergyMeterConsumed(string featureName, DataTable featureData)
	{
		// Older scripts send one item per reply. Each handler below matches its own featureName
		// and ignores the rest.
		if (Script as EnergyMeterScriptBase2 != null)
		{
			Energy_HandleEnergyConsumedTotal(featureName, featureData);
			Energy_HandleEnergyConsumed(featureName, featureData);
			Energy_HandleActualPowerConsumption(featureName, featureData);
			Energy_HandleUnitOfEnergyConsumedTotal(featureName, featureData);
			Energy_HandleUnitOfEnergyConsumed(featureName, featureData);
		}
	}

	#endregion

	#region HandleReceivedDatas

	#region EnergyMeter

	private void Energy_HandleEnergyConsumedTotal(string featureName, DataTable data)
	{
		if (featureName == FeatureSet.EnergyMeter.EnergyConsumedTotal)
		{
			// The column must hold a boxed ulong; any other numeric type fails the unboxing cast.
			ulong energyConsumedTotal = (ulong)data.Rows[0][FeatureSet.EnergyMeter.EnergyConsumedTotal];
			TempEnergyMeterViewModelData.EnergyTotal.Value = energyConsumedTotal;
			// A fresh energy reading clears ResetEnabled in TempModel.
			TempEnergyMeterViewModelData.ResetEnabled.Value = false;
		}
	}

	private void Energy_HandleEnergyConsumed(string featureName, DataTable data)
	{
		if (featureName == FeatureSet.EnergyMeter.EnergyConsumed)
		{
			ulong energyConsumed = (ulong)data.Rows[0][FeatureSet.EnergyMeter.EnergyConsumed];
			TempEnergyMeterViewModelData.Energy.Value = energyConsumed;
			TempEnergyMeterViewModelData.ResetEnabled.Value = false;
		}
	}

	private void Energy_HandleActualPowerConsumption(string featureName, DataTable data)
	{
		if (featureName == FeatureSet.EnergyMeter.ActualPowerConsumption)
		{
			// Stored only for scripts that answered the PowerConsumptionMeter request.
			ulong actualPowerConsumption = (ulong)data.Rows[0][FeatureSet.EnergyMeter.ActualPowerConsumption];
			TempEnergyMeterViewModelData.ActualPowerConsumption.Value = actualPowerConsumption;
		}
	}

	private void Energy_HandleUnitOfEnergyConsumed(string featureName, DataTable data)
	{
		if (featureName == FeatureSet.EnergyMeter.UnitOfEnergyConsumed)
		{
			// Unit codes arrive as sbyte and are passed on unchanged; their meaning is left to
			// SetEnergyConsumedUnit.
			sbyte value = (sbyte)data.Rows[0][FeatureSet.EnergyMeter.UnitOfEnergyConsumed];
			TempEnergyMeterViewModelData.SetEnergyConsumedUnit(value);
		}
	}

	private void Energy_HandleUnitOfEnergyConsumedTotal(string featureName, DataTable data)
	{
		if (featureName == FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal)
		{
			// Same unit handling as above, for the total counter.
			sbyte value = (sbyte)data.Rows[0][FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal];
			TempEnergyMeterViewModelData.SetEnergyConsumedTotalUnit(value);
		}
	}

	#endregion

	#endregion

	#region V2

	/// <summary>
	/// Handlers for a combined Values reply. Unlike the older handlers they do not check the name,
	/// because HandleEnergyMeterValues already did.
	/// </summary>
	private void EnergyMeter_HandleActiveEnergy(DataTable data)
	{

		ulong energyconsumption =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ActiveEnergy];

		TempEnergyMeterViewModelData.ActiveEnergyConsumption.Value = energyconsumption;
		// ActiveEnergy, ActivePower, ApparentEnergy, ApparentPower and the two load-side readings
		// clear ResetEnabled. The three resettable counters and the unit handlers leave it as it
		// is.
		TempEnergyMeterViewModelData.ResetEnabled.Value = false;
	}

	private void EnergyMeter_HandleActiveEnergyResettable(DataTable data)
	{

		ulong energyconsumption =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ActiveEnergyResettable];

		// Leaves ResetEnabled untouched, as the other resettable counters do.
		TempEnergyMeterViewModelData.ActiveEnergyResettableConsumption.Value = energyconsumption;
	}

	private void EnergyMeter_HandleUnitForPower(DataTable data)
	{

		sbyte unitforpower =
			(sbyte)data.Rows[0][FeatureSet.EnergyMeter.UnitForPower];
		// Units are passed to the model's setters as raw sbyte codes.
		TempEnergyMeterViewModelData.SetUnitForPower(unitforpower);
	}

	private void EnergyMeter_HandleActivePower(DataTable data)
	{

		ulong activepower =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ActivePower];

		TempEnergyMeterViewModelData.ActivePowerConsumption.Value = activepower;
		TempEnergyMeterViewModelData.ResetEnabled.Value = false;
	}

	private void EnergyMeter_HandleUnitForEnergy(DataTable data)
	{

		sbyte unitforenergy =
			(sbyte)data.Rows[0][FeatureSet.EnergyMeter.UnitForEnergy];
		TempEnergyMeterViewModelData.SetUnitForEnergy(unitforenergy);
	}

	private void EnergyMeter_HandleUnitForEnergyResettable(DataTable data)
	{

		sbyte unitforenergyresettable =
			(sbyte)data.Rows[0][FeatureSet.EnergyMeter.UnitForEnergyResettable];
		TempEnergyMeterViewModelData.SetUnitForEnergyResettable(unitforenergyresettable);
	}

	private void EnergyMeter_HandleApparentEnergy(DataTable data)
	{

		ulong energyconsumption =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ApparentEnergy];

		TempEnergyMeterViewModelData.ApparentEnergyConsumption.Value = energyconsumption;
		TempEnergyMeterViewModelData.ResetEnabled.Value = false;
	}

	private void EnergyMeter_HandleApparentEnergyResettable(DataTable data)
	{

		ulong energyconsumption =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ApparentEnergyResettable];

		TempEnergyMeterViewModelData.ApparentEnergyResettableConsumption.Value = energyconsumption;
	}

	private void EnergyMeter_HandleApparentPower(DataTable data)
	{

		ulong activepower =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ApparentPower];

		TempEnergyMeterViewModelData.ApparentPowerConsumption.Value = activepower;
		TempEnergyMeterViewModelData.ResetEnabled.Value = false;
	}

	private void EnergyMeter_HandleActiveEnergyLoadside(DataTable data)
	{

		ulong energyconsumption =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ActiveEnergyLoadside];

		TempEnergyMeterViewModelData.ActiveEnergyLoadsideConsumption.Value = energyconsumption;
		TempEnergyMeterViewModelData.ResetEnabled.Value = false;
	}

	private void EnergyMeter_HandleActiveEnergyLoadsideResettable(DataTable data)
	{

		ulong energyconsumption =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ActiveEnergyLoadsideResettable];

		TempEnergyMeterViewModelData.ActiveEnergyLoadsideResettableConsumption.Value = energyconsumption;
	}

	private void EnergyMeter_HandleActivePowerLoadside(DataTable data)
	{
		ulong energyconsumption =
			(ulong)data.Rows[0][FeatureSet.EnergyMeter.ActivePowerLoadside];

		// Last of the twelve handlers. Values is rebuilt only after all of them have written
		// TempModel.
		TempEnergyMeterViewModelData.ActivePowerLoadsideConsumption.Value = energyconsumption;
		TempEnergyMeterViewModelData.ResetEnabled.Value = false;
	}

	#endregion
}
