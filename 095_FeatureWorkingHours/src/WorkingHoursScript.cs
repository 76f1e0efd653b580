using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Base for the working-hours commands, all sharing one data table keyed by
/// FeatureSet.WorkingHours.Value with a single int column of the same name.
/// </summary>
internal abstract class WorkingHoursScript : FeatureScript
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WorkingHoursScript" /> class.
    /// </summary>
    /// <param name="commManager">The comm manager.</param>
    protected WorkingHoursScript(ICommunicationManager commManager) : base(commManager)
    {
        // The table, its column and its dictionary key share one name, which lets the data handler
        // read the value back through that same name.
        DataTable newTable = new DataTable(FeatureSet.WorkingHours.Value);

        newTable.Columns.Add(FeatureSet.WorkingHours.Value, typeof(int));

        // Adding to the dictionary with an existing key throws, so each script instance registers
        // the table exactly once.
        FeatureData.Add(FeatureSet.WorkingHours.Value, newTable);
    }

    /// <summary>
    /// Reads the working hours.
    /// </summary>
    /// <param name="node">The node.</param>
    public void ReadHours(NetworkNode node)
    {
        // Old rows are cleared before queuing, so a reply adds the only row and readers can take
        // row 0.
        FeatureData[FeatureSet.WorkingHours.Value].Clear();
        // Reads are queued at the lowest priority under the same feature name that
        // HandleFeatureDataReceived filters on.
        QueueAction(() => NodeCommandReadWorkingHours(node), FeatureSet.WorkingHours.Value, ReadWriteStatus.LowestPriority, node);
    }

    /// <summary>
    /// Writes the working hours.
    /// </summary>
    /// <param name="workingHours">The working hours.</param>
    /// <param name="node">The node.</param>
    public abstract void WriteHours(int workingHours, NetworkNode node);

    /// <summary>
    /// Sends the command that reads the working hours from the node.
    /// </summary>
    /// <param name="node">The node.</param>
    protected abstract void NodeCommandReadWorkingHours(NetworkNode node);

    /// <summary>
    /// Sends the command that writes the working hours to the node.
    /// </summary>
    /// <param name="workingHours">The working hours.</param>
    /// <param name="node">The node.</param>
    protected abstract void WriteHoursToNode(int workingHours, NetworkNode node);

    /// <summary>
    /// Handles the working hours message.
    /// </summary>
    /// <param name="message">The message.</param>
    protected abstract void HandleMessage(CommunicationMessage message);

    /// <summary>
    /// Adds the working hours.
    /// </summary>
    /// <param name="workingHours">The working hours.</param>
    protected void AddHoursRow(int workingHours)
    {
        // The value goes in as a new row, so a read that skips Clear would leave earlier rows
        // ahead of it.
        FeatureData[FeatureSet.WorkingHours.Value].Rows.Add(workingHours);
    }
}
