/*
 * Reads lamp tables and the current lamp selection from a node's memory bank into two DataTables,
 * and writes a new selection through a command entry. AvailableLampParameters clears the
 * available-lamps table and queues a read. That read first fetches the table count, then
 * repeatedly reads a two-byte lamp type and version pair, adding a row each time. OnNodeAdded
 * clears and reloads the selected-lamp table from a single two-byte read. OnLampSelected checks
 * the id against the known lamp types and queues the write. The count in _numberOfLampTables is
 * instance state shared by the chained read callbacks.
 */
using System.Collections.Generic;
using System.Data;
using System;
using Utility;
using NetworkLayout;
using CommLayerInterface;
using CommLayer;
internal class LampSelectionFeature2 : LampSelectionScriptBase
{
    /// <summary>
    /// Memory bank holding the lamp data; the byte constants below are addresses within it, read
    /// with the lengths given at each call site.
    /// </summary>
    private const ushort FEATURE_MB = 51213;
    private const byte LAMP_SELECTED_ADDR = 7;
    private const byte LAMP_TYPE_ADDR = 9;
    private const byte NUMBER_OF_LAMP_TABLES_ADDR = 6;

    private const ushort GENERIC_CMD_MB = 51202;

    private const byte VALUES_CMD = 10;

    /// <summary>
    /// Maps lamp type codes 0 to 18 to display strings. OnLampSelected accepts only these keys, and
    /// unknown codes read back from a node get a fallback string.
    /// </summary>
    private readonly Dictionary<int, string> _lampTypes = new Dictionary<int, string>();

    /// <summary>
    /// Remaining count for the chained lamp-type reads, set from the node and decremented after
    /// each successful read.
    /// </summary>
    private int _numberOfLampTables;
    public LampSelectionFeature2(ICommunicationManager commManager) : base(commManager)
    {
        _lampTypes.Add(0, FeatureLampSelection.Strings.acw);
        _lampTypes.Add(15, FeatureLampSelection.Strings.acz);
        _lampTypes.Add(16, FeatureLampSelection.Strings.adb);
        _lampTypes.Add(17, FeatureLampSelection.Strings.adv);
        _lampTypes.Add(18, FeatureLampSelection.Strings.ady);
        _lampTypes.Add(3, FeatureLampSelection.Strings.adz);
        _lampTypes.Add(4, FeatureLampSelection.Strings.acx);
        _lampTypes.Add(1, FeatureLampSelection.Strings.acy);
        _lampTypes.Add(2, FeatureLampSelection.Strings.acv);
        _lampTypes.Add(13, FeatureLampSelection.Strings.adm);
        _lampTypes.Add(14, FeatureLampSelection.Strings.adn);
        _lampTypes.Add(9, FeatureLampSelection.Strings.adt);
        _lampTypes.Add(10, FeatureLampSelection.Strings.adu);
        _lampTypes.Add(5, FeatureLampSelection.Strings.adr);
        _lampTypes.Add(6, FeatureLampSelection.Strings.ads);
        _lampTypes.Add(7, FeatureLampSelection.Strings.act);
        _lampTypes.Add(8, FeatureLampSelection.Strings.acu);
        _lampTypes.Add(11, FeatureLampSelection.Strings.adp);
        _lampTypes.Add(12, FeatureLampSelection.Strings.adq);

        // Column order matches OnLampAdded's row values: number, type string, version.
        DataTable availableLamps = new DataTable(FeatureSet.GenericLampSelection.AvailableLamps);
        availableLamps.Columns.Add(FeatureLampSelection.Strings.ado, typeof(int));
        availableLamps.Columns.Add(StringTable.mv(14446), typeof(string));
        availableLamps.Columns.Add(FeatureLampSelection.Strings.adj, typeof(int));
        base.FeatureData.Add(FeatureSet.GenericLampSelection.AvailableLamps, availableLamps);

        // Rows hold the id and then the version, as added by OnLampChosen.
        DataTable selectedLamp = new DataTable(FeatureSet.GenericLampSelection.SelectedLamp);
        selectedLamp.Columns.Add(FeatureLampSelection.Strings.ado, typeof(int));
        selectedLamp.Columns.Add(FeatureLampSelection.Strings.adj, typeof(int));
        base.FeatureData.Add(FeatureSet.GenericLampSelection.SelectedLamp, selectedLamp);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>
        {
            FEATURE_MB
        };
    }

    /// <summary>
    /// Clearing before queueing means the table is rebuilt from the node's reads rather than
    /// appended to.
    /// </summary>
    internal override void AvailableLampParameters(NetworkNode node)
    {
        base.FeatureData[FeatureSet.GenericLampSelection.AvailableLamps].Clear();
        QueueAction(delegate
        {
            OnNodeConnected(node);
        }, FeatureSet.GenericLampSelection.AvailableLamps, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Reloads the selected lamp by queueing a read through OnNodeRemoved, which performs the
    /// two-byte memory bank read.
    /// </summary>
    internal override void OnNodeAdded(NetworkNode node)
    {
        base.FeatureData[FeatureSet.GenericLampSelection.SelectedLamp].Clear();
        QueueAction(delegate
        {
            OnNodeRemoved(node);
        }, FeatureSet.GenericLampSelection.SelectedLamp, ReadWriteStatus.Read, node);
    }

    internal override void OnLampSelected(int selectedLampId, int selectedLampVersion, NetworkNode node)
    {
        // Rejects unknown ids before anything is cleared or queued, so a bad id leaves the
        // selected-lamp table as it was.
        if (!_lampTypes.ContainsKey(selectedLampId))
        {
            throw new ArgumentException(FeatureLampSelection.Strings.ErrorMessageText);
        }
        FeatureData[FeatureSet.GenericLampSelection.SelectedLamp].Clear();
        base.QueueAction(delegate
        {
            Include(selectedLampId, selectedLampVersion, node);
        }, FeatureSet.GenericLampSelection.SelectedLamp, ReadWriteStatus.Write, node);
    }

    protected override void OnLampAdded(int lampNumber, string lampType, int lampVersion)
    {
        FeatureData[FeatureSet.GenericLampSelection.AvailableLamps].Rows.Add(lampNumber, lampType, lampVersion);
    }

    protected override void OnLampChosen(int selectedLampId, int selectedLampVersion)
    {
        FeatureData[FeatureSet.GenericLampSelection.SelectedLamp].Rows.Add(selectedLampId, selectedLampVersion);
    }

    /// <summary>
    /// Starts the list chain with a one-byte read of the table count; the callback carries the node
    /// on to the following reads.
    /// </summary>
    protected override void OnNodeConnected(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, NUMBER_OF_LAMP_TABLES_ADDR, 1, delegate (CommunicationMessage message)
        {
            GenericLampSelectionListCallback(message, node);
        }, node);
    }

    protected override void OnNodeRemoved(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, LAMP_SELECTED_ADDR, 2, GenericLampSelectionLoadDataCallback, node);
    }

    /// <summary>
    /// Convert.ToByte throws OverflowException for values outside 0 to 255; the id is limited by
    /// the dictionary check, the version is not.
    /// </summary>
    protected override void Include(int lampId, int lampVersion, NetworkNode node)
    {
        byte[] array = new byte[2];
        array[0] = Convert.ToByte(lampId);
        array[1] = Convert.ToByte(lampVersion);
        // After reversing, the payload is sent as version then id; for example, id 5 with version
        // 2 becomes bytes 2, 5.
        Array.Reverse(array);
        base.WriteCommandEntry(GENERIC_CMD_MB, VALUES_CMD, array, node, true);
    }

    private void GenericLampSelectionListData(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, LAMP_TYPE_ADDR, 2, delegate (CommunicationMessage message)
        {
            GenericLampSelectionLampTypeCallback(message, node);
        }, node);
    }

    private void GenericLampSelectionListCallback(CommunicationMessage message, NetworkNode node)
    {
        if (message.Result == Result.Success)
        {
            // Only the first byte of the reply is used as the count.
            _numberOfLampTables = message.Data[0];
            GenericLampSelectionListData(node);
        }
    }

    private void GenericLampSelectionLampTypeCallback(CommunicationMessage message, NetworkNode node)
    {
        byte lampNumber = message.Data[0];
        string lampType = (_lampTypes.ContainsKey(lampNumber) ? _lampTypes[lampNumber] : FeatureLampSelection.Strings.adi);
        int lampVersion = message.Data[1];
        // A failed read ends the chain without adding a row, so the table keeps only the rows read
        // so far.
        if (message.Result != Result.Success)
        {
            return;
        }
        OnLampAdded(lampNumber, lampType, lampVersion);
        // Reads continue while the count is above zero, so a count of N yields N+1 rows. For
        // example, with 2 the count goes 2→1→0, with a row added after each of the three reads.
        if (_numberOfLampTables > 0)
        {
            _numberOfLampTables -= 1;
            GenericLampSelectionListData(node);
        }
    }

    private void GenericLampSelectionLoadDataCallback(CommunicationMessage message)
    {
        if (message.Result != Result.Success)
        {
            return;
        }
        // Byte 0 is the id and byte 1 the version, the reverse of the byte order Include writes.
        int selectedLampVersion = message.Data[1];
        int selectedLampId = message.Data[0];
        OnLampChosen(selectedLampId, selectedLampVersion);
    }
}
