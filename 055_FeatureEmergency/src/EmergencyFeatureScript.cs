/*
 * Holds a network node's emergency settings in three one-column tables in the inherited
 * FeatureData: the level as an int, and the enabled and dimming-enabled flags as bools. The work
 * on the node itself is left to subclasses. Each Reset or Set method clears its table and then
 * passes QueueAction a lambda that calls an abstract Refresh or Apply method. It tags that action
 * with the table key, Read or Write, and the node. The protected Add...Row helpers append values
 * to these tables.
 */
#pragma warning disable CA2211
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;

internal abstract class EmergencyFeatureScript : FeatureScript
{
	/// <summary>
	/// Inclusive upper bound for SetEmergencyLevel. With the lower bound of 0, the accepted values
	/// are 0 through 99.
	/// </summary>
	private const int MaxEmergencyLevel = 99;

	protected EmergencyFeatureScript(ICommunicationManager commManager)
		: base(commManager)
	{
		// Each table is named and keyed by the same constant and has a single column of that name,
		// so the Add...Row helpers can pass one value to Rows.Add.
		DataTable dataTable = new DataTable(Utility.FeatureSet.Emergency.EmergencyLevel);
		dataTable.Columns.Add(Utility.FeatureSet.Emergency.EmergencyLevel, typeof(int));
		base.FeatureData.Add(Utility.FeatureSet.Emergency.EmergencyLevel, dataTable);
		DataTable dataTable2 = new DataTable(Utility.FeatureSet.Emergency.EmergencyEnabled);
		dataTable2.Columns.Add(Utility.FeatureSet.Emergency.EmergencyEnabled, typeof(bool));
		base.FeatureData.Add(Utility.FeatureSet.Emergency.EmergencyEnabled, dataTable2);
		DataTable dataTable3 = new DataTable(Utility.FeatureSet.Emergency.EmergencyDimmingEnabled);
		dataTable3.Columns.Add(Utility.FeatureSet.Emergency.EmergencyDimmingEnabled, typeof(bool));
		base.FeatureData.Add(Utility.FeatureSet.Emergency.EmergencyDimmingEnabled, dataTable3);
	}
	/// <summary>
	/// Rows.Add appends, so the table holds only one current value when the matching Reset or Set
	/// method has cleared it first.
	/// </summary>
	protected void AddLevelRow(int emergencyLevel)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyLevel].Rows.Add(emergencyLevel);
	}
	protected void AddEnabledRow(bool emergencyEnabled)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyEnabled].Rows.Add(emergencyEnabled);
	}
	protected void AddDimmingRow(bool emergencyDimmingEnabled)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyDimmingEnabled].Rows.Add(emergencyDimmingEnabled);
	}
	/// <summary>
	/// Clearing before queueing means the old level is not left in the table while the queued read
	/// is pending.
	/// </summary>
	internal void ResetLevelAndRefresh(NetworkNode node)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyLevel].Clear();
		// The lambda captures node, so RefreshLevel runs for this node whenever QueueAction
		// invokes it.
		base.QueueAction(() => RefreshLevel(node), Utility.FeatureSet.Emergency.EmergencyLevel, ReadWriteStatus.Read, node);
	}
	internal void ResetEnabledAndRefresh(NetworkNode node)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyEnabled].Clear();
		base.QueueAction(() => RefreshEnabled(node), Utility.FeatureSet.Emergency.EmergencyEnabled, ReadWriteStatus.Read, node);
	}
	internal void ResetDimmingAndRefresh(NetworkNode node)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyDimmingEnabled].Clear();
		base.QueueAction(() => RefreshDimming(node), Utility.FeatureSet.Emergency.EmergencyDimmingEnabled, ReadWriteStatus.Read, node);
	}
	internal void SetEmergencyLevel(int emergencyLevel, NetworkNode node)
	{
		// The check runs before anything is cleared or queued. Out-of-range input such as -1 or
		// 100 throws and leaves the table unchanged, while 0 and 99 pass.
		if (emergencyLevel < 0 || emergencyLevel > MaxEmergencyLevel)
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceLookup.LookupString(34101), ResourceLookup.LookupString(34052)));
		}
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyLevel].Clear();
		// The lambda captures the already checked emergencyLevel, so ApplyLevel receives a value
		// in 0..99.
		base.QueueAction(() => ApplyLevel(emergencyLevel, node), Utility.FeatureSet.Emergency.EmergencyLevel, ReadWriteStatus.Write, node);
	}
	internal void SetEmergencyEnabled(bool featureEnabled, NetworkNode node)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyEnabled].Clear();
		base.QueueAction(() => ApplyEnabled(featureEnabled, node), Utility.FeatureSet.Emergency.EmergencyEnabled, ReadWriteStatus.Write, node);
	}
	internal void SetDimmingEnabled(bool dimingEnabled, NetworkNode node)
	{
		base.FeatureData[Utility.FeatureSet.Emergency.EmergencyDimmingEnabled].Clear();
		base.QueueAction(() => ApplyDimming(dimingEnabled, node), Utility.FeatureSet.Emergency.EmergencyDimmingEnabled, ReadWriteStatus.Write, node);
	}
	/// <summary>
	/// Refresh methods are queued tagged Read and Apply methods tagged Write, each only through the
	/// lambdas above.
	/// </summary>
	protected abstract void RefreshLevel(NetworkNode node);
	protected abstract void RefreshEnabled(NetworkNode node);
	protected abstract void RefreshDimming(NetworkNode node);
	protected abstract void ApplyLevel(int emergencyLevel, NetworkNode node);
	protected abstract void ApplyDimming(bool dimmingEnabled, NetworkNode node);
	protected abstract void ApplyEnabled(bool featureEnabled, NetworkNode node);
}
