/*
 * Moves three luminaire maintenance settings (control gear reference temperature, rated median
 * useful life, rated median light source starts) between the view model, saved FeatureData tables
 * and the device. SetFeatureData and GetFeatureData convert between the model and one-row
 * DataTables keyed by item name, with matching column types. ReadConfiguration and
 * WriteConfiguration hand the network work to the LuminaireDataScript behind base.Script. Read
 * results are copied into TempModel by HandleFeatureDataReceived, while writes pack Model into a
 * byte array with the temperature shifted to fit an unsigned byte.
 */
using System;
using System.Data;
using System.Linq;
using FeatureDiagnostics.DiiA;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

internal class LuminaireMaintenanceDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
	/// <summary>
	/// Added to the signed temperature before it becomes one byte: a reading of 25 is written as
	/// 85, and only temperatures from -60 to 195 fit.
	/// </summary>
	internal const int INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_OFFSET = 60;
	public LuminaireMaintenanceDataHandler(FeatureViewModel viewModel) :
	base(viewModel, FeatureSet.DiiADiagnosticsLuminaireMaintenance)
	{
	}

	private DiiADiagnosticsLuminaireMaintenanceViewModelData Model
	{
		get
		{
			return (DiiADiagnosticsLuminaireMaintenanceViewModelData)base.Model;
		}
	}

	/// <summary>
	/// Holds values read back from the device; HandleFeatureDataReceived fills this, not Model.
	/// </summary>
	private DiiADiagnosticsLuminaireMaintenanceViewModelData TempModel
	{
		get
		{
			return (DiiADiagnosticsLuminaireMaintenanceViewModelData)base.TempModel;
		}
	}

	/// <summary>
	/// Checks the base model's IsValid flag as it stands; Validate is not called here.
	/// </summary>
	public bool IsDataValidForSaving()
	{
		return base.Model.IsValid;
	}

	public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
	{
		// Works on a clone, so the live Model is untouched; the caller receives the clone as the
		// new view model.
		DiiADiagnosticsLuminaireMaintenanceViewModelData viewModel = (DiiADiagnosticsLuminaireMaintenanceViewModelData)Model.Clone();
		if (allowLoadingConfiguration)
		{
			viewModel.SuspendEvents();

			FeatureItemData referenceTemperatureData = data.ItemData[FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature];
			FeatureItemData usefulLifeData = data.ItemData[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire];
			FeatureItemData lightSourceStartsData = data.ItemData[FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts];

			// Only row 0 is read, matching the single row GetFeatureData writes; these are
			// unboxing casts, so each stored value must be exactly short, byte or ushort, the
			// column types GetFeatureData uses.
			viewModel.InternalControlGearReferenceTemperature.Value = (short)referenceTemperatureData.FeatureData.Rows[0][FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature];
			viewModel.RatedMedianUsefulLifeOfLuminaire.Value = (byte)usefulLifeData.FeatureData.Rows[0][FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire];
			viewModel.RatedMedianUsefulLightSourceStarts.Value = (ushort)lightSourceStartsData.FeatureData.Rows[0][FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts];

			viewModel.ResumeEvents();
		}

		// Validate runs on both paths, so the clone's validity reflects its values whether or not
		// anything was loaded.
		viewModel.Validate();
		return viewModel;
	}

	public FeatureData GetFeatureData(bool allowSaving)
	{
		// Starts empty; it is returned with no items when the model is invalid or saving is not
		// allowed.
		FeatureData data = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
		// Invalid data is reported through InvokeErrorMessage with a null cause, and no items are
		// written.
		if(!Model.IsValid)
		{
			String message = String.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId);
			string cause = null;
			base.InvokeErrorMessage(message, cause);
			return data;
		}

		if(allowSaving)
		{
			DataTable internalControlGearReferenceTemperatureTable = new DataTable(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature);
			internalControlGearReferenceTemperatureTable.Columns.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature, typeof(short));
			FeatureItemData internalControlGearReferenceTemperatureData = new FeatureItemData()
			{
				ItemName = FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature,
				FeatureData = internalControlGearReferenceTemperatureTable
			};

			DataTable RatedMedianUsefulLifeOfLuminaireTable = new DataTable(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire);
			RatedMedianUsefulLifeOfLuminaireTable.Columns.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire, typeof(byte));
			FeatureItemData ratedMedianUsefulLifeOfLuminaireData = new FeatureItemData()
			{
				ItemName = FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire,
				FeatureData = RatedMedianUsefulLifeOfLuminaireTable
			};

			DataTable RatedMedianUsefulLightSourceStartsTable = new DataTable(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts);
			RatedMedianUsefulLightSourceStartsTable.Columns.Add(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts, typeof(ushort));
			FeatureItemData RatedMedianUsefulLightSourceStartsData = new FeatureItemData()
			{
				ItemName = FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts,
				FeatureData = RatedMedianUsefulLightSourceStartsTable
			};

			// Each table gets exactly one row, which SetFeatureData later reads as row 0.
			internalControlGearReferenceTemperatureTable.Rows.Add(Model.InternalControlGearReferenceTemperature.Value);
			data.ItemData.Add(internalControlGearReferenceTemperatureData.ItemName, internalControlGearReferenceTemperatureData);

			RatedMedianUsefulLifeOfLuminaireTable.Rows.Add(Model.RatedMedianUsefulLifeOfLuminaire.Value);
			data.ItemData.Add(ratedMedianUsefulLifeOfLuminaireData.ItemName, ratedMedianUsefulLifeOfLuminaireData);

			RatedMedianUsefulLightSourceStartsTable.Rows.Add(Model.RatedMedianUsefulLightSourceStarts.Value);
			data.ItemData.Add(RatedMedianUsefulLightSourceStartsData.ItemName, RatedMedianUsefulLightSourceStartsData);
		}

		return data;
	}

	public override void ReadConfiguration()
	{
		do
		{
			LuminaireDataScript script = (LuminaireDataScript) base.Script;
			// Nothing is returned here; the values are picked up through Script.GetData in
			// HandleFeatureDataReceived when it is called with the same Values name.
			base.ExecuteReadWriteFunction(() => script.ReadFromNetwork(ReadNode), FeatureSet.DiiADiagnosticsLuminaireMaintenance.Values);
		}
		while(false);
	}

	public override void WriteConfiguration()
	{
		do
		{
			LuminaireDataScript script = (LuminaireDataScript) base.Script;
			// GetBytes gives host byte order; reversing on little-endian hosts makes bytes[0] the
			// high byte, so 1000 (0x03E8) becomes {0x03, 0xE8}.
			byte[] bytes = BitConverter.GetBytes(Model.RatedMedianUsefulLightSourceStarts.Value);
			if(BitConverter.IsLittleEndian)
			{
				Array.Reverse(bytes);
			}

			// Freshly allocated, so any position not set below is sent as zero.
			byte[] values = new byte[Offset.DiiADiagnosticsLuminaireMaintenance.BYTE_COUNT];
			do
			{
				values[Offset.DiiADiagnosticsLuminaireMaintenance.RATED_MEDIAN_USEFULL_LIGHT_SOURCE_STARTS_UPPER_BYTE] = bytes[Offset.DiiADiagnosticsLuminaireMaintenance.UPPER_BYTE];
				values[Offset.DiiADiagnosticsLuminaireMaintenance.RATED_MEDIAN_USEFULL_LIGHT_SOURCE_STARTS_LOWER_BYTE] = bytes[Offset.DiiADiagnosticsLuminaireMaintenance.LOWER_BYTE];
				values[Offset.DiiADiagnosticsLuminaireMaintenance.RATED_MEDIAN_USEFUL_LIFE_OF_LUMINAIRE_FIRST_ADDRESS] = Model.RatedMedianUsefulLifeOfLuminaire.Value;
				// Convert.ToByte throws OverflowException when the shifted temperature leaves
				// 0..255, so the write stops before reaching the network.
				values[Offset.DiiADiagnosticsLuminaireMaintenance.INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_FIRST_ADDRESS] = Convert.ToByte(Model.InternalControlGearReferenceTemperature.Value + INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_OFFSET);
			}
			while(false);

			base.ExecuteReadWriteFunction(() => script.WriteToNetwork(values, WriteNode), FeatureSet.DiiADiagnosticsLuminaireMaintenance.Values);
		}
		while(false);
	}
	
	public override void HandleFeatureDataReceived(string featureName)
	{
		do
		{
			// continue inside do/while(false) jumps to the false condition and leaves the loop, so
			// other feature names are ignored.
			if(featureName != FeatureSet.DiiADiagnosticsLuminaireMaintenance.Values)
				continue;
			
			DataTable dataTable = Script.GetData(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire);
			TempModel.RatedMedianUsefulLifeOfLuminaire.Value = dataTable.Rows[0].Field<byte>(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire);

			dataTable = Script.GetData(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature);
			// The device byte is unsigned; subtracting the offset restores the signed temperature,
			// e.g. with an offset of 60, 85 becomes 25.
			TempModel.InternalControlGearReferenceTemperature.Value = (short)(dataTable.Rows[0].Field<byte>(FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature) - Offset.DiiADiagnosticsLuminaireMaintenance.INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_OFFSET);


			dataTable = Script.GetData(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts);
			TempModel.RatedMedianUsefulLightSourceStarts.Value = dataTable.Rows[0].Field<ushort>(FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts);
		}
		while(false);
	}
}
