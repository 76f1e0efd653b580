/*
 * Keeps a fixed map of lamp type codes to display names and fills two DataTables in FeatureData:
 * one with the lamps a node reports and one with its selected lamp. AvailableLampParameters,
 * OnNodeAdded and OnLampSelected each clear the matching table, then queue the real work through
 * QueueAction. A scan reads three bytes at LAMP_TYPE_ADDR over and over, adding one row per new
 * type and subtype pair, until a pair repeats or a read fails. The selected lamp is read from
 * LAMP_SELECTED_ADDR and is written as a three-byte command entry in a separate bank.
 */
using CommLayerInterface;
using FeatureLampSelection;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;

class LampSelectionFeature : LampSelectionScriptBase
{
	/// <summary>
	/// Both reads use this bank, each taking three bytes, and it is the only bank that
	/// UsedMemoryBanks reports.
	/// </summary>
	const ushort FEATURE_MB = 51971;
	const byte LAMP_SELECTED_ADDR = 0x1F;
	const byte LAMP_TYPE_ADDR = 0x22;
	/// <summary>
	/// Writes do not go to FEATURE_MB; they go to this bank as a VALUES_CMD entry.
	/// </summary>
	const ushort GENERIC_CMD_MB = 51970;
	const byte VALUES_CMD = 0x6F;

	const int EEPROM_TABLE = 8000;

	/// <summary>
	/// Keys run from 0 to 43. OnLampSelected also accepts id 45, which has no entry here.
	/// </summary>
	readonly Dictionary<int, string> _lampTypes = new Dictionary<int, string>();
	/// <summary>
	/// Holds "name + separator + subtype" keys already reported during one scan. Seeing a key a
	/// second time ends the scan.
	/// </summary>
	readonly List<string> _retreivedTypes = new List<string>();

	public LampSelectionFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
	{
		_lampTypes.Add(0, StringTable.mv(15583));
		_lampTypes.Add(1, StringTable.mv(15686));
		_lampTypes.Add(2, StringTable.mv(15712));
		_lampTypes.Add(3, StringTable.mv(15701));

		_lampTypes.Add(4, StringTable.mv(16100));
		_lampTypes.Add(5, StringTable.mv(16112));
		_lampTypes.Add(6, StringTable.mv(16004));

		_lampTypes.Add(7, StringTable.mv(15599));
		_lampTypes.Add(8, StringTable.mv(15492));
		_lampTypes.Add(9, StringTable.mv(15603));

		_lampTypes.Add(10, StringTable.mv(15965));
		_lampTypes.Add(11, StringTable.mv(15976));
		_lampTypes.Add(12, StringTable.mv(15997));

		_lampTypes.Add(13, StringTable.mv(16199));

		_lampTypes.Add(14, StringTable.mv(16200));
		_lampTypes.Add(15, StringTable.mv(16220));

		_lampTypes.Add(16, StringTable.mv(16028));
		_lampTypes.Add(17, StringTable.mv(16033));
		_lampTypes.Add(18, StringTable.mv(16050));

		_lampTypes.Add(19, StringTable.mv(15752));
		_lampTypes.Add(20, StringTable.mv(15773));
		_lampTypes.Add(21, StringTable.mv(15790));

		_lampTypes.Add(22, StringTable.mv(15854));
		_lampTypes.Add(23, StringTable.mv(15858));
		_lampTypes.Add(24, StringTable.mv(15751));

		_lampTypes.Add(25, StringTable.mv(15743));
		_lampTypes.Add(26, StringTable.mv(15616));
		_lampTypes.Add(27, StringTable.mv(15637));

		_lampTypes.Add(28, StringTable.mv(15880));
		_lampTypes.Add(29, StringTable.mv(15901));
		_lampTypes.Add(30, StringTable.mv(15918));

		_lampTypes.Add(31, StringTable.mv(15794));
		_lampTypes.Add(32, StringTable.mv(15943));
		_lampTypes.Add(33, StringTable.mv(15944));

		_lampTypes.Add(34, StringTable.mv(15496));
		_lampTypes.Add(35, StringTable.mv(15517));
		_lampTypes.Add(36, StringTable.mv(15534));

		_lampTypes.Add(37, StringTable.mv(15923));
		_lampTypes.Add(38, StringTable.mv(16066));
		_lampTypes.Add(39, StringTable.mv(16085));

		_lampTypes.Add(40, StringTable.mv(15659));
		_lampTypes.Add(41, StringTable.mv(15830));
		_lampTypes.Add(42, StringTable.mv(15834));

		_lampTypes.Add(43, StringTable.mv(15539));

		// The column order is id, name, version, which matches the object array that OnLampAdded
		// adds.
		var availableLampsTable = new DataTable(Utility.FeatureSet.LampSelection.AvailableLamps);
		availableLampsTable.Columns.Add(StringTable.mv(15547), typeof(int));
		availableLampsTable.Columns.Add(StringTable.mv(15654), typeof(string));
		availableLampsTable.Columns.Add(StringTable.mv(15651), typeof(int));
		FeatureData.Add(Utility.FeatureSet.LampSelection.AvailableLamps, availableLampsTable);

		// Only id and version are kept here, in the order OnLampChosen adds them.
		var selectedLampTable = new DataTable(Utility.FeatureSet.LampSelection.SelectedLamp);
		selectedLampTable.Columns.Add(StringTable.mv(15547), typeof(int));
		selectedLampTable.Columns.Add(StringTable.mv(15651), typeof(int));

		FeatureData.Add(Utility.FeatureSet.LampSelection.SelectedLamp, selectedLampTable);
	}

	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort>() { FEATURE_MB };
	}

	internal override void AvailableLampParameters(NetworkNode node)
	{
		// Clearing first makes a rescan replace the earlier rows instead of adding to them.
		FeatureData[Utility.FeatureSet.LampSelection.AvailableLamps].Clear();

		QueueAction(() => OnNodeConnected(node), Utility.FeatureSet.LampSelection.AvailableLamps, ReadWriteStatus.READ_COMPLETED_SUCCESSFULLY, node);
	}

	internal override void OnNodeAdded(NetworkNode node)
	{
        FeatureData[Utility.FeatureSet.LampSelection.SelectedLamp].Clear();

        QueueAction(() => OnNodeRemoved(node), Utility.FeatureSet.LampSelection.SelectedLamp, ReadWriteStatus.READ_COMPLETED_SUCCESSFULLY, node);
	}

	internal override void OnLampSelected(int selectedLampId, int selectedLampVersion, NetworkNode node)
	{
		// An unknown id throws before the table is cleared or anything is queued.
		if (!_lampTypes.ContainsKey(selectedLampId) && selectedLampId != 45)
			throw new ArgumentException(Strings.ErrorMessageText);

        FeatureData[Utility.FeatureSet.LampSelection.SelectedLamp].Clear();

        QueueAction(() => Include(selectedLampId, selectedLampVersion, node), Utility.FeatureSet.LampSelection.SelectedLamp, ReadWriteStatus.WRITE_COMPLETED_SUCCESSFULLY, node);
	}

    protected override void OnLampAdded(int lampNumber, string lampType, int lampVersion)
    {
        FeatureData[Utility.FeatureSet.LampSelection.AvailableLamps].Rows.Add(new object[] { lampNumber, lampType, lampVersion });
	}

    protected override void OnLampChosen(int selectedLampId, int selectedLampVersion)
    {
        FeatureData[Utility.FeatureSet.LampSelection.SelectedLamp].Rows.Add(new object[] { selectedLampId, selectedLampVersion });
	}

    protected override void OnNodeConnected(NetworkNode node)
    {
        _retreivedTypes.Clear();
        GetLampType(node);
	}

	protected override void OnNodeRemoved(NetworkNode node)
	{
		ReadMemoryBank(FEATURE_MB, LAMP_SELECTED_ADDR, 0x03, (message) => GetCalibratedLampResponse(message), node);
	}

	protected override void Include(int lampId, int lampVersion, NetworkNode node)
	{
		// The layout is version, then id high byte, then id low byte. For example, id 300 (0x012C)
		// with version 2 gives {0x02, 0x01, 0x2C}.
		var data = new byte[0x03];

		// Convert.ToByte throws OverflowException for a version below 0 or above 255. The id keeps
		// only its low 16 bits.
		data[0x00] = Convert.ToByte(lampVersion);
		data[0x01] = Convert.ToByte(((byte)(lampId >> 8)) & 0xFF);
		data[0x02] = Convert.ToByte(((byte)(lampId)) & 0xFF);

		WriteCommandEntry(GENERIC_CMD_MB, VALUES_CMD, data, node, true);
	}

	private void GetLampType(NetworkNode node)
	{
		ReadMemoryBank(FEATURE_MB, LAMP_TYPE_ADDR, 0x03, (message) => GetLampTypeResponse(message, node), node);
	}

	private void GetCalibratedLampResponse(CommLayerInterface.CommunicationMessage message)
	{
        // The read layout is id high, id low, then version. For example, Data {0x00, 0x2A, 0x03}
        // gives lamp 42, version 3.
        var lampId = (message.Data[0x00] << 8) + message.Data[0x01];
		int lampVersion;

		lampVersion = message.Data[0x02];

		OnLampChosen(lampId, lampVersion);
	}

	private void GetLampTypeResponse(CommLayerInterface.CommunicationMessage message, NetworkNode node)
	{
		// The type is a big-endian 16-bit value. A code missing from _lampTypes gets a fallback
		// name instead of throwing.
		var type = (message.Data[0x00] << 8) + message.Data[0x01];

		bool hasType = _lampTypes.ContainsKey(type);

		string typeName = hasType ? _lampTypes[type] : StringTable.mv(16225);

		var subType = message.Data[0x02];

		// A repeated pair means the node has cycled back, so the scan stops here and does not
		// issue another read.
		if (_retreivedTypes.Contains(typeName + StringTable.mv(16233) + subType))
			return;

		if ((int)message.Result != (int)Result.Ok)
			return;

		// Type 0 is not added as a row or recorded in _retreivedTypes, but the scan still goes on.
		if (type != 0)
		{
			_retreivedTypes.Add(typeName + StringTable.mv(16233) + subType);

			OnLampAdded(type, typeName, subType);
		}

		// Each successful response issues the next read, so the scan continues through callbacks
		// until one of the returns above stops it.
		GetLampType(node);
	}
}
