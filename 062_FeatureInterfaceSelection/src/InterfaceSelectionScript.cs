/*
 * Holds two single-column DataTables in FeatureData, one for the selected interface and one for
 * the DALI dimming curve, and fills them from device replies. Each internal entry point clears its
 * table, then queues an action tagged with the table key, the read or write direction and the
 * node. Interface reads take one byte from a memory bank; interface writes unlock, write and
 * relock that bank. The dimming curve goes through commands instead, and replies reach the tables
 * through callbacks that add one row each.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using FeatureInterfaceSelection;
using NetworkLayout;
using Utility;

class InterfaceSelectionScript : FeatureScript
{
    #region Constants
    const ushort INTERFACE_SELECTION_MB = 0xCB6A;
    const byte INTERFACE_SELECTION_ADDR = 13;
    private const int SET_DTR_CMD = 257;
    private const int SELECT_DIM_CURVE_CMD = 393443;
    private const int QUERY_DIM_CURVE_CMD = 393454;
    #endregion

    #region Constructor
    public InterfaceSelectionScript(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        var interafceTable = new DataTable();

        //Add columns to the interface table
        interafceTable.Columns.Add(FeatureSet.InterfaceSelection.SelectedInterface, typeof(InterfacesRosemont));
        FeatureData.Add(FeatureSet.InterfaceSelection.SelectedInterface, interafceTable);

        var dimmingCurveTable = new DataTable();

        //add columns to the curve table
        dimmingCurveTable.Columns.Add(FeatureSet.InterfaceSelection.DaliDimmingCurve, typeof(Int32));
        FeatureData.Add(FeatureSet.InterfaceSelection.DaliDimmingCurve, dimmingCurveTable);
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Only the interface bank is listed, because the dimming curve is read and written with
    /// commands, not through a memory bank.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<UInt16>() { INTERFACE_SELECTION_MB };
    }
    #endregion

    #region Internal Interface

    internal void ReadSelectedInterface(NetworkNode node)
    {
        // The table is cleared before the read is queued, so after the callback adds its row the
        // table holds only this read's result.
        FeatureData[FeatureSet.InterfaceSelection.SelectedInterface].Clear();
        QueueAction(() => ReadDevice(node), FeatureSet.InterfaceSelection.SelectedInterface, ReadWriteStatus.Read, node);
    }

    internal void QueueSelectedInterfaceWrite(InterfacesRosemont selectedInterface, NetworkNode node)
    {
        FeatureData[FeatureSet.InterfaceSelection.SelectedInterface].Clear();
        QueueAction(() => SetInterfaceSelectionFromSourceInternal(selectedInterface, node), FeatureSet.InterfaceSelection.SelectedInterface, ReadWriteStatus.Write, node);
    }

    internal void ReadDimCurve(NetworkNode node)
    {
        FeatureData[FeatureSet.InterfaceSelection.DaliDimmingCurve].Clear();
        QueueAction(() => { QueryDaliDimmingCurve(node); }, FeatureSet.InterfaceSelection.DaliDimmingCurve, ReadWriteStatus.Read, node);
    }

    internal void QueueDimCurveWrite(int dimCurve, NetworkNode node)
    {
        // Only 0 and 1 are accepted. For example, 2 throws here, before the table is cleared or
        // anything is queued.
        if (dimCurve < 0 || dimCurve > 1)
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.InterfaceSelection.DaliDimmingCurve, nameof(dimCurve)));
        }

        FeatureData[FeatureSet.InterfaceSelection.DaliDimmingCurve].Clear();
        QueueAction(() => SelectDimmingCurve(dimCurve, node), FeatureSet.InterfaceSelection.DaliDimmingCurve, ReadWriteStatus.Write, node);
    }
    #endregion

    #region Current to Rosemont
    private void UpdateRosemont(InterfacesRosemont selectedInterface)
    {
        FeatureData[FeatureSet.InterfaceSelection.SelectedInterface].Rows.Add(selectedInterface);
    }

    private void ReadDevice(NetworkNode node)
    {
        // Reads a length of 1 at address 13 of the bank; the reply goes to
        // ReadSelectedInterfaceInternal.
        ReadMemoryBank(INTERFACE_SELECTION_MB, INTERFACE_SELECTION_ADDR, 1, ReadSelectedInterfaceInternal, node);
    }

    private void SetInterfaceSelectionFromSourceInternal(InterfacesRosemont selectedInterface, NetworkNode node)
    {
        var val = (byte)selectedInterface;
        // The write sits between unlock and lock, and the single byte written is the enum's
        // numeric value.
        UnlockMemoryBank(INTERFACE_SELECTION_MB, node);
        WriteMemoryBank(INTERFACE_SELECTION_MB, INTERFACE_SELECTION_ADDR, new byte[] { val }, node);
        LockMemoryBank(INTERFACE_SELECTION_MB, node);
    }
    #endregion

    #region Rosemont to Current
    private void ReadSelectedInterfaceInternal(CommunicationMessage message)
    {
        int selectedInterface = message.Data[0];
        // Any value outside 0 to DaliWithColor becomes NotSelected, so the table never gets an
        // enum value that is not defined.
        if ((selectedInterface < 0) || (selectedInterface > (int)InterfacesRosemont.DaliWithColor))
        {
            selectedInterface = (int)InterfacesRosemont.NotSelected;
        }
        UpdateRosemont((InterfacesRosemont)selectedInterface);
    }

    private void QueryDaliDimmingCurve(NetworkNode node)
    {
        base.ReadCommand(QUERY_DIM_CURVE_CMD, ReadDaliDimmingCurve, node);
    }

    private void SelectDimmingCurve(int dimCurve, NetworkNode node)
    {
        // The curve value goes out in the first command, and the select command carries only a
        // zero byte, so the two must run in this order.
        base.WriteCommand(SET_DTR_CMD, new byte[] { (byte)dimCurve }, node);
        base.WriteCommand(SELECT_DIM_CURVE_CMD, new byte[1], node);
    }

    private void ReadDaliDimmingCurve(CommunicationMessage message)
    {
        // Only the first byte of the reply is used. It is stored as an int without the range check
        // applied on write.
        int dimCurve = message.Data[0];
        ReadDaliDimmingCurveInternal(dimCurve);
    }

    private void ReadDaliDimmingCurveInternal(int dimCurve)
    {
        FeatureData[FeatureSet.InterfaceSelection.DaliDimmingCurve].Rows.Add(dimCurve);
    }
    #endregion
}
