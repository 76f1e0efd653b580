/*
 * Keeps six device-info values (device model, device label, order code, LED reference bin code,
 * LED color code and LED bin code), each in a one-column string DataTable stored in the inherited
 * FeatureData under its FeatureSet.DeviceInfo key. Each Read or Write method empties the matching
 * table and then hands a deferred call to the matching abstract hook to QueueAction, tagged with
 * that key, a read or write status and the node. A subclass implements the hooks and stores
 * results through the Add...Row helpers. The constructor must have registered every table before
 * any Read, Write or Add method indexes FeatureData by key.
 */
using System;
using System.Data;
using System.Linq;

using CommLayer;
using FeatureDeviceInfo;
using FeatureGenerics.Scripts;
using NetworkLayout;

using Utility;

using CommLayerInterface;

internal abstract class DeviceInfoFeature :
	FeatureScript
{
	/// <summary>
	/// Read hooks get only the target node; they run when QueueAction invokes the queued lambda,
	/// not when ReadXxx is called.
	/// </summary>
	protected abstract void OnReadDeviceModel(NetworkNode node);

	protected abstract void OnReadDeviceLabel(NetworkNode node);

	protected abstract void OnReadOrderCode(NetworkNode node);

	protected abstract void OnReadLedReferenceBinCode(NetworkNode node);

	protected abstract void OnReadLedColorCode(NetworkNode node);

	protected abstract void OnReadLedBinCode(NetworkNode node);

	/// <summary>
	/// Write hooks get the value as the caller passed it, except the order code, which arrives
	/// trimmed.
	/// </summary>
	protected abstract void OnWriteDeviceModel(String deviceModel, NetworkNode node);

	protected abstract void OnWriteDeviceLabel(String deviceLabel, NetworkNode node);

	protected abstract void OnWriteOrderCode(String orderCode, NetworkNode node);

	protected abstract void OnWriteLedReferenceBinCode(String ledRefBinCode, NetworkNode node);

	protected abstract void OnWriteLedColorCode(String ledColorCode, NetworkNode node);

	protected abstract void OnWriteLedBinCode(String ledBinCode, NetworkNode node);

	/// <summary>
	/// Message hooks take one CommunicationMessage each; nothing in this class calls them, so when
	/// they run is up to other code.
	/// </summary>
	protected abstract void HandleDeviceModelMessage(CommunicationMessage message);

	protected abstract void HandleDeviceLabelMessage(CommunicationMessage message);

	protected abstract void HandleOrderCodeMessage(CommunicationMessage message);

	protected abstract void HandleLedReferenceBinCodeMessage(CommunicationMessage message);

	protected abstract void HandleLedColorCodeMessage(CommunicationMessage message);

	protected abstract void HandleLedBinCodeMessage(CommunicationMessage message);

	protected DeviceInfoFeature(CommLayer.ICommunicationManager commManager) :
		base(commManager)
	{
		// The table name and its single column name are the same key, so one key finds both the
		// table in FeatureData and its column.
		var device_model_data_table = new DataTable(FeatureSet.DeviceInfo.DeviceModel);

		device_model_data_table.
			Columns.
			Add(FeatureSet.DeviceInfo.DeviceModel, typeof(String));

		FeatureData.Add(FeatureSet.DeviceInfo.DeviceModel, device_model_data_table);


		var device_label_data_table = new DataTable(FeatureSet.DeviceInfo.DeviceLabel);

		device_label_data_table.
			Columns.
			Add(FeatureSet.DeviceInfo.DeviceLabel, typeof(String));

		FeatureData.Add(FeatureSet.DeviceInfo.DeviceLabel, device_label_data_table);


		var order_code_data_table = new DataTable(FeatureSet.DeviceInfo.OrderCode);

		order_code_data_table.
			Columns.
			Add(FeatureSet.DeviceInfo.OrderCode, typeof(String));

		FeatureData.Add(FeatureSet.DeviceInfo.OrderCode, order_code_data_table);


		var led_reference_bin_code_data_table = new DataTable(FeatureSet.DeviceInfo.LedReferenceBinCode);

		led_reference_bin_code_data_table.
			Columns.
			Add(FeatureSet.DeviceInfo.LedReferenceBinCode, typeof(String));

		FeatureData.Add(FeatureSet.DeviceInfo.LedReferenceBinCode, led_reference_bin_code_data_table);


		var led_color_code_data_table = new DataTable(FeatureSet.DeviceInfo.LedColorCode);

		led_color_code_data_table.
			Columns.
			Add(FeatureSet.DeviceInfo.LedColorCode, typeof(String));

		FeatureData.Add(FeatureSet.DeviceInfo.LedColorCode, led_color_code_data_table);


		var led_bin_code_data_table = new DataTable(FeatureSet.DeviceInfo.LedBinCode);

		led_bin_code_data_table.
			Columns.
			Add(FeatureSet.DeviceInfo.LedBinCode, typeof(String));

		FeatureData.Add(FeatureSet.DeviceInfo.LedBinCode, led_bin_code_data_table);
	}

	///<summary>Queues the required action </summary>
	internal void ReadDeviceModel(NetworkNode node)
	{
		// Clearing before queueing leaves the table empty until the hook adds a row, so no value
		// from an earlier request can be read as this request's answer.
		FeatureData[FeatureSet.DeviceInfo.DeviceModel].Clear();
		// The lambda captures node, so the hook sees the node given here even though it runs
		// later.
		QueueAction(() => OnReadDeviceModel(node), FeatureSet.DeviceInfo.DeviceModel, ReadWriteStatus.Read, node);
	}

	///<summary>Queues the required action </summary>
	internal void ReadDeviceLabel(NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.DeviceLabel].Clear();
		QueueAction(() => OnReadDeviceLabel(node), FeatureSet.DeviceInfo.DeviceLabel, ReadWriteStatus.Read, node);
	}

	///<summary>Queues the required action </summary>
	internal void ReadOrderCode(NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.OrderCode].Clear();
		QueueAction(() => OnReadOrderCode(node), FeatureSet.DeviceInfo.OrderCode, ReadWriteStatus.Read, node);
	}

	///<summary>Queues the required action </summary>
	internal void ReadLedReferenceBinCode(NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.LedReferenceBinCode].Clear();
		QueueAction(() => OnReadLedReferenceBinCode(node), FeatureSet.DeviceInfo.LedReferenceBinCode, ReadWriteStatus.Read, node);
	}

	///<summary>Queues the required action </summary>
	internal void ReadLedColorCode(NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.LedColorCode].Clear();
		QueueAction(() => OnReadLedColorCode(node), FeatureSet.DeviceInfo.LedColorCode, ReadWriteStatus.Read, node);
	}

	///<summary>Queues the required action </summary>
	internal void ReadLedBinCode(NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.LedBinCode].Clear();
		QueueAction(() => OnReadLedBinCode(node), FeatureSet.DeviceInfo.LedBinCode, ReadWriteStatus.Read, node);
	}

	///<summary>Queues the required action </summary>
	internal void WriteDeviceModel(String deviceModel, NetworkNode node)
	{
		// A write also empties the table, and it stays empty unless the write hook adds a row.
		FeatureData[FeatureSet.DeviceInfo.DeviceModel].Clear();
		QueueAction(() => OnWriteDeviceModel(deviceModel, node), FeatureSet.DeviceInfo.DeviceModel, ReadWriteStatus.Write, node);
	}

	///<summary>Queues the required action </summary>
	internal void WriteDeviceLabel(String deviceLabel, NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.DeviceLabel].Clear();
		QueueAction(() => OnWriteDeviceLabel(deviceLabel, node), FeatureSet.DeviceInfo.DeviceLabel, ReadWriteStatus.Write, node);
	}

	///<summary>Queues the required action </summary>
	internal void WriteOrderCode(String orderCode, NetworkNode node)
	{
		// The table is cleared before validation, so a rejected order code still wipes any value
		// already held.
		FeatureData[FeatureSet.DeviceInfo.OrderCode].Clear();

		// Trimming strips surrounding whitespace before the digit check: " 12345 " becomes "12345"
		// and passes, while "12A45" fails. A null orderCode throws here at Trim.
		var DeviceModelNumberOrderCode
			= orderCode
				.Trim();
		
		// All returns true for an empty sequence, so an empty or whitespace-only input passes as
		// "". Char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9.
		bool AllNumbers
			= DeviceModelNumberOrderCode.All(Char.IsDigit);

		if (AllNumbers == false)
		{
			// Throwing here happens before QueueAction, so a rejected order code is never queued.
			throw new ArgumentException(String.Format(Strings.DeviceNoteText));
		}

		// The trimmed value, not the original argument, is what reaches OnWriteOrderCode.
		QueueAction(() => OnWriteOrderCode(DeviceModelNumberOrderCode, node), FeatureSet.DeviceInfo.OrderCode, ReadWriteStatus.Write, node);
	}

	///<summary>Queues the required action </summary>
	internal void WriteLedReferenceBinCode(String ledBinCode, NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.LedReferenceBinCode].Clear();
		// Unlike the order code, this value is passed to the hook unchanged and unchecked.
		QueueAction(() => OnWriteLedReferenceBinCode(ledBinCode, node), FeatureSet.DeviceInfo.LedReferenceBinCode, ReadWriteStatus.Write, node);
	}

	///<summary>Queues the required action </summary>
	internal void WriteLedColorCode(String ledColorCode, NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.LedColorCode].Clear();
		QueueAction(() => OnWriteLedColorCode(ledColorCode, node), FeatureSet.DeviceInfo.LedColorCode, ReadWriteStatus.Write, node);
	}

	///<summary>Queues the required action </summary>
	internal void WriteLedBinCode(String ledBinCode, NetworkNode node)
	{
		FeatureData[FeatureSet.DeviceInfo.LedBinCode].Clear();
		QueueAction(() => OnWriteLedBinCode(ledBinCode, node), FeatureSet.DeviceInfo.LedBinCode, ReadWriteStatus.Write, node);
	}

	///<summary>Adds a requested value to the feature data </summary>
	protected void AddDeviceModelRow(String deviceModel)
	{
		// Each call appends one row whose single cell is the value; nothing here clears the table,
		// so two calls leave two rows until the next Read or Write clears it.
		FeatureData[FeatureSet.DeviceInfo.DeviceModel].Rows.Add(new Object[] { deviceModel });
	}

	///<summary>Adds a requested value to the feature data </summary>
	protected void AddDeviceLabelRow(String deviceLabel)
	{
		FeatureData[FeatureSet.DeviceInfo.DeviceLabel].Rows.Add(new Object[] { deviceLabel });
	}

	///<summary>Adds a requested value to the feature data </summary>
	protected void AddOrderCodeRow(String orderCode)
	{
		FeatureData[FeatureSet.DeviceInfo.OrderCode].Rows.Add(new Object[] { orderCode });
	}

	///<summary>Adds a requested value to the feature data </summary>
	protected void AddLedReferenceBinCodeRow(String ledReferenceBinCode)
	{
		FeatureData[FeatureSet.DeviceInfo.LedReferenceBinCode].Rows.Add(new Object[] { ledReferenceBinCode });
	}

	///<summary>Adds a requested value to the feature data </summary>
	protected void AddLedColorCodeRow(String ledColorCode)
	{
		FeatureData[FeatureSet.DeviceInfo.LedColorCode].Rows.Add(new Object[] { ledColorCode });
	}

	///<summary>Adds a requested value to the feature data </summary>
	protected void AddLedBinCodeRow(String ledBinCode)
	{
		// As with the other Add...Row helpers, the object array fills the table's one string
		// column.
		FeatureData[FeatureSet.DeviceInfo.LedBinCode].Rows.Add(new Object[] { ledBinCode });
	}
}
