/*
 * Base class for the feature's device scripts. The constructor registers two tables in
 * FeatureData: temperature values with three int columns, and dim level with one. Each internal
 * method clears the matching table and queues a device operation through QueueAction; the write
 * methods first range-check their input. Subclasses implement the abstract read and apply
 * operations that run from the queue, and fill the cleared tables through AddTempValuesRow and
 * AddDimLevelRow. Both tables are created before any method can queue work, so FeatureData lookups
 * by these keys always find a table.
 */
using System;
using System.Data;
using System.Linq;
using CommLayer;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using FeatureMtpIndoor;
using NetworkLayout;
using Utility;
using CommLayerInterface;

internal abstract class MtpIndoorScript : FeatureScript
{
    #region Abstract Functions

    /// <summary>
    /// Runs later from the queued lambda in ReadTempValuesForNode, not directly.
    /// </summary>
    protected abstract void ReadTempValuesNode(NetworkNode node);

    protected abstract void ReadDimLevelNode(NetworkNode node);

    /// <summary>
    /// Gets values that ValidateAndQueueDimRangeSwitch has already range-checked.
    /// </summary>
    protected abstract void ApplyDimRangeSwitch(int dimStart, int dimStop, int switchOff, NetworkNode node);

    protected abstract void ApplyDimRange(int dimStart, int dimStop, NetworkNode node);

    protected abstract void ApplyDimLevel(int dimLevel, NetworkNode node);

    protected abstract void HandleMessage(CommunicationMessage message);

    protected abstract void HandleStatusMessage(CommunicationMessage message);

    #endregion Abstract Functions

    #region Constructor

    protected
    MtpIndoorScript(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        // Both tables carry the same FeatureId as their name and are told apart only by their
        // FeatureData key.
        DataTable mtpTempValues = new DataTable(FeatureSet.MtpIndoor.FeatureId);
        // The column order here (DimStart, DimStop, TurnOff) must match the DataTablePosition
        // indexes used in AddTempValuesRow, because rows are added by position.
        mtpTempValues.Columns.Add(FeatureMtpIndoor.FeatureData.DimStart, typeof(int));
        mtpTempValues.Columns.Add(FeatureMtpIndoor.FeatureData.DimStop, typeof(int));
        mtpTempValues.Columns.Add(FeatureMtpIndoor.FeatureData.TurnOff, typeof(int));
        base.FeatureData.Add(FeatureSet.MtpIndoor.TempValues, mtpTempValues);

        DataTable mtpDimLevel = new DataTable(FeatureSet.MtpIndoor.FeatureId);
        mtpDimLevel.Columns.Add(FeatureMtpIndoor.FeatureData.DimLevel, typeof(int));
        base.FeatureData.Add(FeatureSet.MtpIndoor.DimLevel, mtpDimLevel);
    }

    #endregion Constructor

    #region Functions to Send V030

    #region Send Node Read

    internal void ReadTempValuesForNode(NetworkNode node)
    {
        // Clearing the table before queueing means the queued read starts from an empty table
        // instead of earlier rows.
        base.FeatureData[FeatureSet.MtpIndoor.TempValues].Clear();

        // Reads queue as ConfigurationChange while the validated writes below use Configuration.
        base.QueueAction(() => this.ReadTempValuesNode(node), FeatureSet.MtpIndoor.TempValues, ReadWriteStatus.ConfigurationChange, node);
    }

    internal void ReadDimLevelForNode(NetworkNode node)
    {
        // Same pattern as the temperature read, against the dim level table.
        base.FeatureData[FeatureSet.MtpIndoor.DimLevel].Clear();

        base.QueueAction(() => this.ReadDimLevelNode(node), FeatureSet.MtpIndoor.DimLevel, ReadWriteStatus.ConfigurationChange, node);
    }

    #endregion Send Node Read

    #region Send DimAway

    protected
    void AddDimLevelRow(int dimLevel)
    {

        DataRowCollection dataRows = base.FeatureData[FeatureSet.MtpIndoor.DimLevel].Rows;
        // Rows.Add with an object array fills columns by position, so the array length and the
        // DimLevel index must fit the single column defined in the constructor.
        object[] data = new object[DataTableCount.OneValue];

        data[DataTablePosition.DimLevel] = dimLevel;
        dataRows.Add(data);
    }

    internal void ValidateAndQueueDimLevel(int dimLevel, NetworkNode node)
    {
        // An out-of-range value throws ArgumentException before the table is cleared or anything
        // is queued. The message names the field and the bound it broke.
        if (dimLevel > (int)MtpIndoorRange.DimLevel.Max)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimLevel, (int)MtpIndoorRange.DimLevel.Max));
        else if (dimLevel < (int)MtpIndoorRange.DimLevel.Min)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimLevel, (int)MtpIndoorRange.DimLevel.Min));

        // The table is cleared before the write is queued, so it holds no rows until the queued
        // operation fills it.
        base.FeatureData[FeatureSet.MtpIndoor.DimLevel].Clear();

        base.QueueAction(() => this.ApplyDimLevel(dimLevel, node), FeatureSet.MtpIndoor.DimLevel, ReadWriteStatus.Configuration, node);
    }

    #endregion Send DimAway

    #region Send MTP Info

    /// <summary>
    /// The checks run in order and only the first failure is reported. For example, a valid
    /// dimStart with dimStop above the maximum throws an exception naming DimStop.
    /// </summary>
    internal void ValidateAndQueueDimRange(int dimStart, int dimStop, NetworkNode node)
    {
        if (dimStart > (int)MtpIndoorRange.DimStart.Max)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStart, (int)MtpIndoorRange.DimStart.Max));
        else if (dimStart < (int)MtpIndoorRange.DimStart.Min)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStart, (int)MtpIndoorRange.DimStart.Min));
        else if (dimStop > (int)MtpIndoorRange.DimStart.Max)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStop, (int)MtpIndoorRange.DimStart.Max));
        else if (dimStop < (int)MtpIndoorRange.DimStart.Min)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStop, (int)MtpIndoorRange.DimStart.Min));

        base.FeatureData[FeatureSet.MtpIndoor.TempValues].Clear();

        // The range write shares the TempValues table and key with the temperature read, but is
        // queued as Configuration.
        base.QueueAction(() => this.ApplyDimRange(dimStart, dimStop, node), FeatureSet.MtpIndoor.TempValues, ReadWriteStatus.Configuration, node);
    }

    #endregion Send MTP Info

    #region Send MTP Info + Turn Off

    /// <summary>
    /// Same checks as ValidateAndQueueDimRange, plus switchOff. All three values use the DimStart
    /// bounds.
    /// </summary>
    internal void ValidateAndQueueDimRangeSwitch(int dimStart, int dimStop, int switchOff, NetworkNode node)
    {
        if (dimStart > (int)MtpIndoorRange.DimStart.Max)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStart, (int)MtpIndoorRange.DimStart.Max));
        else if (dimStart < (int)MtpIndoorRange.DimStart.Min)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStart, (int)MtpIndoorRange.DimStart.Min));
        else if (dimStop > (int)MtpIndoorRange.DimStart.Max)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStop, (int)MtpIndoorRange.DimStart.Max));
        else if (dimStop < (int)MtpIndoorRange.DimStart.Min)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.DimStop, (int)MtpIndoorRange.DimStart.Min));
        else if (switchOff > (int)MtpIndoorRange.DimStart.Max)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.TurnOff, (int)MtpIndoorRange.DimStart.Max));
        else if (switchOff < (int)MtpIndoorRange.DimStart.Min)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMtpIndoor.FeatureData.TurnOff, (int)MtpIndoorRange.DimStart.Min));

        // An exception from any check above leaves this table as it was, because clearing happens
        // only after every check passes.
        base.FeatureData[FeatureSet.MtpIndoor.TempValues].Clear();

        base.QueueAction(() => this.ApplyDimRangeSwitch(dimStart, dimStop, switchOff, node), FeatureSet.MtpIndoor.TempValues, ReadWriteStatus.Configuration, node);
    }

    /// <summary>
    /// Builds one row in column order using the DataTablePosition indexes. A row is added per call,
    /// so calling it twice leaves two rows in the table.
    /// </summary>
    protected
    void AddTempValuesRow(int dimStart, int dimstop, int switchOff)
    {
        DataRowCollection dataRows = base.FeatureData[FeatureSet.MtpIndoor.TempValues].Rows;
        // The array is sized by DataTableCount.ThreeValues to match the three columns created in
        // the constructor.
        object[] data = new object[DataTableCount.ThreeValues];

        data[DataTablePosition.DimStart] = dimStart;
        data[DataTablePosition.DimStop] = dimstop;
        data[DataTablePosition.TurnOff] = switchOff;
        dataRows.Add(data);
    }

    #endregion Send MTP Info + Turn Off

    #endregion Functions to Send V030
}
