using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureDriverAddressing;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// Driver Addressing Script
/// </summary>
internal abstract class DriverAddressingScript : FeatureScript
{
    /// <summary>
    /// Driver Addressing Read DMX Address
    /// </summary>
    /// <param name="node"></param>
    protected abstract void OnReadDmxAddress(NetworkNode node);
    /// <summary>
    /// Driver Addressing Read Grouping
    /// </summary>
    /// <param name="node"></param>
    protected abstract void OnReadGrouping(NetworkNode node);
    /// <summary>
    /// Driver Addressing Write DMX Address
    /// </summary>
    /// <param name="dmxAddress"></param>
    /// <param name="node"></param>
    protected abstract void OnWriteDmxAddress(int dmxAddress, NetworkNode node);
    /// <summary>
    /// Driver Addressing Write Grouping
    /// </summary>
    /// <param name="groupSize"></param>
    /// <param name="groupAddress"></param>
    /// <param name="node"></param>
    protected abstract void OnWriteGrouping(int groupSize, int groupAddress, NetworkNode node);

    /// <summary>
    /// DriverAddressingScript Constructor
    /// </summary>
    /// <param name="commManager"></param>
    protected DriverAddressingScript(ICommunicationManager commManager)
    : base(commManager)
    {
        // One DataTable per readable value, keyed by the feature set name; the Request methods
        // clear these tables by the same keys, so every key used there must be registered here.
        DataTable dmxAddressDataSet = new DataTable(FeatureSet.DriverAddressing.DmxAddress);
        dmxAddressDataSet.Columns.Add(FeatureSet.DriverAddressing.DmxAddress, typeof(int));
        FeatureData.Add(FeatureSet.DriverAddressing.DmxAddress, dmxAddressDataSet);

        DataTable personalityDataSet = new DataTable(FeatureSet.DriverAddressing.Personality);
        personalityDataSet.Columns.Add(FeatureSet.DriverAddressing.Personality, typeof(byte));
        FeatureData.Add(FeatureSet.DriverAddressing.Personality, personalityDataSet);

        // Grouping stores size and address as two columns of one table, so both are read and
        // written together.
        DataTable groupingDataSet = new DataTable(FeatureSet.DriverAddressing.Grouping);
        groupingDataSet.Columns.Add(FeatureSet.DriverAddressing.GroupSize, typeof(int));
        groupingDataSet.Columns.Add(FeatureSet.DriverAddressing.GroupAddress, typeof(int));
        FeatureData.Add(FeatureSet.DriverAddressing.Grouping, groupingDataSet);
    }

    /// <summary>
    /// Request DMX Address Read
    /// </summary>
    /// <param name="node"></param>
    internal void RequestDmxAddressRead(NetworkNode node)
    {
        // Cleared before queuing so stale values are not reported while the read is pending.
        FeatureData[FeatureSet.DriverAddressing.DmxAddress].Clear();

        // Reads are queued with status Successful, whereas writes use WaitResponse.
        QueueAction(()=>OnReadDmxAddress(node), FeatureSet.DriverAddressing.DmxAddress, ReadWriteStatus.Successful, node);
    }

    /// <summary>
    /// Request Personality Read
    /// </summary>
    /// <param name="node"></param>
    internal void RequestPersonalityRead(NetworkNode node)
    {
        FeatureData[FeatureSet.DriverAddressing.Personality].Clear();

        QueueAction(() => OnReadPersonality(node), FeatureSet.DriverAddressing.Personality, ReadWriteStatus.Successful, node);
    }

    /// <summary>
    /// Request Grouping Read
    /// </summary>
    /// <param name="node"></param>
    internal void RequestGroupingRead(NetworkNode node)
    {
        FeatureData[FeatureSet.DriverAddressing.Grouping].Clear();

        QueueAction(() => OnReadGrouping(node), FeatureSet.DriverAddressing.Grouping, ReadWriteStatus.Successful, node);
    }

    /// <summary>
    /// Request DMX Address Write
    /// </summary>
    /// <param name="dmxAddress"></param>
    /// <param name="node"></param>
    internal void RequestDmxAddressWrite(int dmxAddress, NetworkNode node)
    {
        // Out-of-range addresses throw before anything is cleared or queued, so the stored value
        // stays intact on rejection.
        if (dmxAddress < Constants.MIN_DMX_ADDRESS || dmxAddress > Constants.MAX_DMX_ADDRESS)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ArgGenericStrings.DriverAddressing_DmxAddress, ArgGenericStrings.DriverAddressing_MaxDmxAddressing));
        }

        FeatureData[FeatureSet.DriverAddressing.DmxAddress].Clear();

        // Queued with WaitResponse, so the write completes only after the device answers.
        QueueAction(() => OnWriteDmxAddress(dmxAddress, node), FeatureSet.DriverAddressing.DmxAddress, ReadWriteStatus.WaitResponse, node);
    }

    /// <summary>
    /// Request Personality Write
    /// </summary>
    /// <param name="personality"></param>
    /// <param name="node"></param>
    internal void RequestPersonalityWrite(byte personality, NetworkNode node)
    {
        FeatureData[FeatureSet.DriverAddressing.Personality].Clear();

        QueueAction(() => OnWritePersonality(personality, node), FeatureSet.DriverAddressing.Personality, ReadWriteStatus.WaitResponse, node);
    }

    /// <summary>
    /// Request Grouping Write
    /// </summary>
    /// <param name="groupSize"></param>
    /// <param name="groupAddress"></param>
    /// <param name="node"></param>
    internal void RequestGroupingWrite(int groupSize, int groupAddress, NetworkNode node)
    {
        if (groupSize < Constants.MIN_GROUP_SIZE || groupSize > Constants.MAX_GROUP_SIZE)
        {
            throw new ArgumentException(
                $"{string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, 
                ArgGenericStrings.DriverAddressing_GroupSize, 
                Constants.MIN_GROUP_SIZE)}");
        }

        // The group address upper bound is checked against the maximum group size, not a separate
        // maximum address.
        if (groupAddress < Constants.MIN_GROUP_ADDRESS || groupAddress > Constants.MAX_GROUP_SIZE)
        {
            throw new ArgumentException(
                $"{string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, 
                ArgGenericStrings.DriverAddressing_GroupAddress, 
                Constants.MIN_GROUP_SIZE)}");
        }

        // A group address larger than the group size is rejected; for example, size 4 with address
        // 5 throws, while size 4 with address 4 passes.
        if (groupAddress > groupSize)
        {
            throw new ArgumentException(
                $"{string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                StringLookup.mb(19294), 
                string.Concat(groupAddress, StringLookup.mb(19323), groupSize))}");
        }

        // Clearing happens only after all three checks pass, so a rejected write leaves the
        // previous grouping data in place.
        FeatureData[FeatureSet.DriverAddressing.Grouping].Clear();

        QueueAction(() => OnWriteGrouping(groupSize, groupAddress, node), FeatureSet.DriverAddressing.Grouping, ReadWriteStatus.WaitResponse, node);
    }

    /// <summary>
    /// Driver Addressing Read Personality
    /// </summary>
    /// <param name="node"></param>
    protected virtual void OnReadPersonality(NetworkNode node)
    {
    }

    /// <summary>
    /// Driver Addressing Write Personality
    /// </summary>
    /// <param name="personality"></param>
    /// <param name="node"></param>
    protected virtual void OnWritePersonality(byte personality, NetworkNode node)
    {
    }
}
