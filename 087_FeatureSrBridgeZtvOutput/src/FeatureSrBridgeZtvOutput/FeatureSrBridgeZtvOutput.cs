/*
 * Exposes a feature that stores a ZTV curve selection byte and a list of user-specified curve
 * points, moving them between the view model, saved file data and the device. The plugin class
 * supplies the matching script, view model and data handler. The handler copies file tables into a
 * cloned model in SetFeatureData and builds tables back from the model in GetFeatureData.
 * ReadConfiguration queues a device read whose result arrives in HandleFeatureDataReceived and
 * fills TempModel. WriteConfiguration sends the selection byte and, for the user-specified value,
 * the packed points.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureSrBridgeZtvOutput;
using NetworkLayout;
using Utility;

namespace FeatureSrBridgeZtvOutput
{
	public class FeatureSrBridgeZtvOutput : IFeaturePlugin
	{
		public string FeatureId
		{
			get
			{
				return FeatureSet.SrBridgeZtvOutput.FeatureId;
			}
		}

		/// <summary>
		/// Only the exact id "SrBridgeZtvOutputScript" yields a script; any other id, null
		/// included, returns null.
		/// </summary>
		public FeatureGenerics.Scripts.FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
		{
			if (!(scriptId == "SrBridgeZtvOutputScript"))
			{
				return null;
			}
			return new SrBridgeCurveScript(commManager);
		}

		/// <summary>
		/// The featureId and readableName arguments do not reach the view model, which always takes
		/// the feature set's id and short name; only the version is passed through.
		/// </summary>
		public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
		{
			return new SrBridgeZtvOutputViewModel(FeatureSet.SrBridgeZtvOutput.FeatureId, FeatureSet.SrBridgeZtvOutput.ShortName, featureVersion, null);
		}

		public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
		{
		}

		public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
		{
			// The `as` cast means a view model of any other type reaches the handler as null.
			return new SrBridgeZtvOutputDataHandler(viewModel as SrBridgeZtvOutputViewModel);
		}
	}
}

internal class SrBridgeZtvOutputDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
	/// <summary>
	/// Each user-specified point is sent as two bytes, dim level first and output voltage second.
	/// </summary>
	private const int NUMBER_OF_BYTES_PER_USER_SPECIFIED_CURVE = 2;

	/// <summary>
	/// Selection value that means the user-specified points are in use; WriteConfiguration sends
	/// the points only when the selection equals this.
	/// </summary>
	private const byte USER_SPECIFIED_CURVE = 255;

	private SrBridgeZtvOutputViewModelData Model
	{
		get
		{
			return (SrBridgeZtvOutputViewModelData)base.Model;
		}
	}

	/// <summary>
	/// TempModel is the target of device reads in HandleFeatureDataReceived, while Model is the
	/// source for writes and saving.
	/// </summary>
	private SrBridgeZtvOutputViewModelData TempModel
	{
		get
		{
			return (SrBridgeZtvOutputViewModelData)base.TempModel;
		}
	}

	public SrBridgeZtvOutputDataHandler(FeatureViewModel viewModel)
		: base(viewModel, FeatureSet.SrBridgeZtvOutput)
	{
	}

	public bool IsDataValidForSaving()
	{
		return base.Model.IsValid;
	}

	/// <summary>
	/// Works on a clone of Model and returns that clone, so Model itself is untouched here. If
	/// allowLoadingConfiguration is false, the clone is only validated and returned.
	/// </summary>
	public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
	{
		if (!IsFeatureDataReadable(data))
		{
			InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
			return null;
		}
		SrBridgeZtvOutputViewModelData srBridgeZtvOutputViewModelData = (SrBridgeZtvOutputViewModelData)Model.Clone();
		if (allowLoadingConfiguration)
		{
			// Events stay suspended until both the selection and the whole point list have been
			// replaced.
			srBridgeZtvOutputViewModelData.SuspendEvents();
			FeatureItemData itemData = data.ItemData[FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection];
			// Only the first row is read, and the unboxing cast throws unless the stored value is
			// exactly a byte.
			srBridgeZtvOutputViewModelData.ZtvCurveSelection.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection];
			itemData = data.ItemData[FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves];
			DataTable featureData = itemData.FeatureData;
			SetLoadedUserSpecifiedCurves(featureData, srBridgeZtvOutputViewModelData);
			srBridgeZtvOutputViewModelData.ResumeEvents();
		}
		srBridgeZtvOutputViewModelData.Validate();
		return srBridgeZtvOutputViewModelData;
	}

	public FeatureData GetFeatureData(bool allowSaving)
	{
		FeatureData featureData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
		// An invalid model raises an error and returns a FeatureData with no items. With
		// allowSaving false, the result also has no items.
		if (!Model.IsValid)
		{
			InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId), null);
			return featureData;
		}
		if (allowSaving)
		{
			DataTable dataTable = new DataTable(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection);
			dataTable.Columns.Add(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection, typeof(byte));
			dataTable.Rows.Add(Model.ZtvCurveSelection.Value);
			FeatureItemData featureItemData = new FeatureItemData
			{
				ItemName = FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection,
				FeatureData = dataTable
			};
			featureData.ItemData.Add(featureItemData.ItemName, featureItemData);
			DataTable dataTable2 = SaveUserSpecifiedCurves();
			FeatureItemData featureItemData2 = new FeatureItemData
			{
				ItemName = FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves,
				FeatureData = dataTable2
			};
			featureData.ItemData.Add(featureItemData2.ItemName, featureItemData2);
		}
		return featureData;
	}

	public override void HandleFeatureDataReceived(string featureName)
	{
		// Reacts only to the Values name, which is the name ReadConfiguration passes for its read.
		if (!(featureName == FeatureSet.SrBridgeZtvOutput.Values))
		{
			return;
		}
		DataTable data = base.Script.GetData(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection);
		TempModel.ZtvCurveSelection.Value = data.Rows[0].Field<byte>(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection);
		data = base.Script.GetData(FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves);
		// Item1 of each tuple is taken as the dim level and Item2 as the output voltage, matching
		// the UserSpecifiedCurve constructor order.
		List<Tuple<byte, byte>> field = data.Rows[0].Field<List<Tuple<byte, byte>>>(FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves);
		// Clearing first makes a repeated read replace the points instead of appending to them.
		TempModel.UserSpecifiedCurves.Parameters.Clear();
		foreach (Tuple<byte, byte> item in field)
		{
			TempModel.UserSpecifiedCurves.Parameters.Add(new UserSpecifiedCurve(item.Item1, item.Item2));
		}
	}

	public override void ReadConfiguration()
	{
		// The cast succeeds only with the script type that GetScript creates.
		SrBridgeCurveScript script = (SrBridgeCurveScript)base.Script;
		base.ExecuteReadWriteFunction(delegate
		{
			script.QueueRead(base.ReadNode);
		}, FeatureSet.SrBridgeZtvOutput.Values);
	}

	public override void WriteConfiguration()
	{
		SrBridgeCurveScript script = (SrBridgeCurveScript)base.Script;
		base.ExecuteReadWriteFunction(delegate
		{
			script.QueueWriteByte(Model.ZtvCurveSelection.Value, base.WriteNode);
		}, FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection);
		// The selection is queued first, and the points only follow for the user-specified value.
		// For example, three points give a six-byte array: d0, v0, d1, v1, d2, v2.
		byte value = Model.ZtvCurveSelection.Value;
		if (value.Equals(USER_SPECIFIED_CURVE))
		{
			byte[] data = new byte[Model.UserSpecifiedCurves.Parameters.Count * NUMBER_OF_BYTES_PER_USER_SPECIFIED_CURVE];
			int index = 0;
			foreach (UserSpecifiedCurve parameter in Model.UserSpecifiedCurves.Parameters)
			{
				data[index] = parameter.DimLevel.Value;
				index++;
				data[index] = parameter.OutputVoltage.Value;
				index++;
			}
			base.ExecuteReadWriteFunction(delegate
			{
				script.QueueWriteBytes(data, base.WriteNode);
			}, FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves);
		}
	}

	private static bool IsFeatureDataReadable(FeatureData data)
	{
		if (data.ItemData.ContainsKey(FeatureSet.SrBridgeZtvOutput.ZtvCurveSelection))
		{
			// Both item names must be present; a missing selection item returns false without
			// checking the other.
			return data.ItemData.ContainsKey(FeatureSet.SrBridgeZtvOutput.UserSpecifiedCurves) == true;
		}
		return false;
	}

	private static void SetLoadedUserSpecifiedCurves(DataTable data, SrBridgeZtvOutputViewModelData model)
	{
		// Table rows replace the existing points in row order.
		model.UserSpecifiedCurves.Parameters.Clear();
		foreach (DataRow datum in data.Rows)
		{
			// These unboxing casts need byte-typed columns, which is what SaveUserSpecifiedCurves
			// creates.
			byte dimLevel = (byte)datum[FeatureSet.SrBridgeZtvOutput.DimLevel];
			byte outputVoltage = (byte)datum[FeatureSet.SrBridgeZtvOutput.OutputVoltage];
			model.UserSpecifiedCurves.Parameters.Add(new UserSpecifiedCurve(dimLevel, outputVoltage));
		}
	}

	private DataTable SaveUserSpecifiedCurves()
	{
		// Reads the points from base.Model cast to the view model type, not through the Model
		// property used elsewhere.
		SrBridgeZtvOutputViewModel srBridgeZtvOutputViewModel = (SrBridgeZtvOutputViewModel)base.Model;
		DataTable dataTable = new DataTable();
		DataRow dataRow = null;
		// Column order differs from the write order, but loading looks up columns by name, so the
		// order does not matter.
		dataTable.Columns.Add(FeatureSet.SrBridgeZtvOutput.OutputVoltage, typeof(byte));
		dataTable.Columns.Add(FeatureSet.SrBridgeZtvOutput.DimLevel, typeof(byte));
		foreach (UserSpecifiedCurve parameter in srBridgeZtvOutputViewModel.UserSpecifiedCurves.Parameters)
		{
			dataRow = dataTable.NewRow();
			dataRow[FeatureSet.SrBridgeZtvOutput.OutputVoltage] = parameter.OutputVoltage.Value;
			dataRow[FeatureSet.SrBridgeZtvOutput.DimLevel] = parameter.DimLevel.Value;
			dataTable.Rows.Add(dataRow);
		}
		return dataTable;
	}
}
