using System;
using System.Data;

using CommLayer;
using CommLayerInterface;

using FeatureGenerics;
using FeatureGenerics.Scripts;

using NetworkLayout;

using Utility;

using static Utility.FeatureSet;

/// <summary>
/// Base for burn-in feature scripts. Each setting lives in its own DataTable, keyed in FeatureData
/// by its BurnIn name and holding one column of the same name. Refresh methods clear the table and
/// queue the matching Read method as Operational. Set methods clear the table and queue the
/// matching Set method as WriteOnly. Because the clear happens before queueing, readers see an
/// empty table until the queued action adds a row.
/// </summary>
internal abstract class BurnInFeatureScript : FeatureScript
{
    //--------
    private const byte BURNIN_ABSOLUTE_MIN_LEVEL = 0xE5;

    //--------
    /// <summary>
    /// Queued to set the burn-in level of the LED modules in the node
    /// </summary>
    /// <param name="burnInLevel">The burn-in level to set</param>
    /// <param name="node">Reference to the node device</param>
    abstract protected void SetBurnInLevel(int burnInLevel, NetworkNode node);

    //--------
    /// <summary>
    /// Queued to set the burn-in time in the node
    /// </summary>
    /// <param name="burnInTime">The burn-in time to set</param>
    /// <param name="node">Reference to the node device</param>
    abstract protected void SetBurnInTime(int burnInTime, NetworkNode node);

    //--------
    /// <summary>
    /// Queued to enable or disable the burn-in feature in the node
    /// </summary>
    /// <param name="featureEnabled">Whether the burn-in feature is enabled</param>
    /// <param name="node">Reference to the node device</param>
    abstract protected void SetBurnInEnabled(bool featureEnabled, NetworkNode node);

    //--------
    /// <summary>
    /// Queued to set the default burn-in level in the node
    /// </summary>
    /// <param name="value">Whether the default burn-in level is used</param>
    /// <param name="node">Reference to the node device</param>
    abstract protected void SetDefaultBurnInLevel(bool value, NetworkNode node);

    //--------
    /// <summary>
    /// Queued to set the default burn-in time in the node
    /// </summary>
    /// <param name="value">Whether the default burn-in time is used</param>
    /// <param name="node">Reference to the node device</param>
    abstract protected void SetDefaultBurnInTime(bool value, NetworkNode node);

    //--------
    protected BurnInFeatureScript(ICommunicationManager commManager)
        : base(commManager)
    {

        //------
        // Burn-in Level
        //------
        base.FeatureData.Add(BurnIn.BurnInLevel, new DataTable(BurnIn.BurnInLevel));
        // The level column is Int32 even though AddBurnInLevelRow passes a byte. DataTable widens
        // the byte on add, so 200 is stored as 200.
        base.FeatureData[BurnIn.BurnInLevel].Columns.Add(BurnIn.BurnInLevel, typeof(Int32));

        //------
        // Burn-in Time
        //------
        base.FeatureData.Add(BurnIn.BurnInTime, new DataTable(BurnIn.BurnInTime));
        // Burn-in time is stored as Int32, the same type that SetBurnInTimeAndRefresh accepts.
        base.FeatureData[BurnIn.BurnInTime].Columns.Add(BurnIn.BurnInTime, typeof(Int32));

        //------
        // Burn-in Enabled
        //------
        base.FeatureData.Add(BurnIn.BurnInEnabled, new DataTable(BurnIn.BurnInEnabled));
        // The enabled flag is Boolean. An empty table means the value has been cleared and not yet
        // read back.
        base.FeatureData[BurnIn.BurnInEnabled].Columns.Add(BurnIn.BurnInEnabled, typeof(Boolean));

        //------
        // Default Burn-in Level
        //------
        base.FeatureData.Add(BurnIn.DefaultBurnInLevel, new DataTable(BurnIn.DefaultBurnInLevel));
        // This flag records whether the default burn-in level is used. It is not the level value
        // itself.
        base.FeatureData[BurnIn.DefaultBurnInLevel].Columns.Add(BurnIn.DefaultBurnInLevel, typeof(Boolean));

        //------
        // Default Burn-in Time
        //------
        base.FeatureData.Add(BurnIn.DefaultBurnInTime, new DataTable(BurnIn.DefaultBurnInTime));
        // This flag records whether the default burn-in time is used. It is not the time value
        // itself.
        base.FeatureData[BurnIn.DefaultBurnInTime].Columns.Add(BurnIn.DefaultBurnInTime, typeof(Boolean));
    }

    //--------
    internal void RefreshBurnInEnabled(NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.BurnInEnabled].Clear();

        //--------
        QueueAction(() => ReadBurnInEnabled(node), BurnIn.BurnInEnabled, ReadWriteStatus.Operational, node);
    }

    //--------
    internal void RefreshBurnInLevel(NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.BurnInLevel].Clear();

        //--------
        QueueAction(() => ReadBurnInLevel(node), BurnIn.BurnInLevel, ReadWriteStatus.Operational, node);
    }

    //--------
    internal void RefreshBurnInTime(NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.BurnInTime].Clear();

        //--------
        QueueAction(() => ReadBurnInTime(node), BurnIn.BurnInTime, ReadWriteStatus.Operational, node);
    }

    //--------
    internal void RefreshDefaultBurnInLevel(NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.DefaultBurnInLevel].Clear();

        //--------
        QueueAction(() => ReadDefaultBurnInLevel(node), BurnIn.DefaultBurnInLevel, ReadWriteStatus.Operational, node);
    }

    //--------
    internal void RefreshDefaultBurnInTime(NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.DefaultBurnInTime].Clear();

        //--------
        QueueAction(() => ReadDefaultBurnInTime(node), BurnIn.DefaultBurnInTime, ReadWriteStatus.Operational, node);
    }

    //--------
    protected void AddBurnInEnabledRow(bool featureEnabled)
    {
        // Rows.Add appends and never replaces. The table keeps a single row only because Refresh
        // and Set clear it first. Calling this twice without a clear leaves two rows.
        base.FeatureData[BurnIn.BurnInEnabled].Rows.Add(featureEnabled);
    }
    //--------
    protected void AddBurnInLevelRow(byte burnInLevel)
    {
        // The byte is widened into the Int32 column when the row is added.
        base.FeatureData[BurnIn.BurnInLevel].Rows.Add(burnInLevel);
    }

    //--------
    protected void AddBurnInTimeRow(int burnInTime)
    {
        // No range check is made here. The value read from the node is stored as given.
        base.FeatureData[BurnIn.BurnInTime].Rows.Add(burnInTime);
    }

    //--------
    protected void AddDefaultBurnInLevelRow(bool defaultLevel)
    {
        // This appends only. The table holds a single row because RefreshDefaultBurnInLevel and
        // SetDefaultBurnInLevelAndRefresh clear it first.
        base.FeatureData[BurnIn.DefaultBurnInLevel].Rows.Add(defaultLevel);
    }

    //--------
    protected void AddDefaultBurnInTimeRow(bool defaultTime)
    {
        // This appends only. The table holds a single row because RefreshDefaultBurnInTime and
        // SetDefaultBurnInTimeAndRefresh clear it first.
        base.FeatureData[BurnIn.DefaultBurnInTime].Rows.Add(defaultTime);
    }

    //--------
	protected abstract void ReadBurnInEnabled(NetworkNode node);
	//--------
	protected abstract void ReadBurnInLevel(NetworkNode node);
	//--------
	protected abstract void ReadBurnInTime(NetworkNode node);
	//--------
	protected abstract void ReadDefaultBurnInTime(NetworkNode node);
	//--------
	protected abstract void ReadDefaultBurnInLevel(NetworkNode node);

    //--------
    /// <param name="defaultBurnInLevel"></param>
    /// <param name="node"></param>
    internal void SetDefaultBurnInLevelAndRefresh(bool defaultBurnInLevel, NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.DefaultBurnInLevel].Clear();

        //--------
        QueueAction(() => SetDefaultBurnInLevel(defaultBurnInLevel, node), BurnIn.DefaultBurnInLevel, ReadWriteStatus.WriteOnly, node);
    }

    //--------
    /// <param name="defaultBurnInTime"></param>
    /// <param name="node"></param>
    internal void SetDefaultBurnInTimeAndRefresh(bool defaultBurnInTime, NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.DefaultBurnInTime].Clear();

        //--------
        QueueAction(() => SetDefaultBurnInTime(defaultBurnInTime, node), BurnIn.DefaultBurnInTime, ReadWriteStatus.WriteOnly, node);
    }

    //--------
    /// <param name="burnInLevel"></param>
    /// <param name="node"></param>
    internal void SetBurnInLevelAndRefresh(int burnInLevel, NetworkNode node)
    {
        //--------
        if ((burnInLevel < BURNIN_ABSOLUTE_MIN_LEVEL) || (burnInLevel > 254))
        {
            //----
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                                                      FeatureContext.Current.FeatureLocal(BurnIn.BurnInLevel),
                                                      BURNIN_ABSOLUTE_MIN_LEVEL + " - 254"));
        }

        //--------
        base.FeatureData[BurnIn.BurnInLevel].Clear();

        //--------
        QueueAction(() => SetBurnInLevel(burnInLevel, node), BurnIn.BurnInLevel, ReadWriteStatus.WriteOnly, node);
    }

    //--------
    /// <param name="burnInTime"></param>
    /// <param name="node"></param>
    internal void SetBurnInTimeAndRefresh(int burnInTime, NetworkNode node)
    {
        //--------
        if (burnInTime > 12600)
        {
            //----
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                                                      FeatureContext.Current.FeatureLocal(BurnIn.BurnInTime),
                                                      "1 - 12600"));
        }

        //--------
        base.FeatureData[BurnIn.BurnInTime].Clear();

        //--------
        QueueAction(() => SetBurnInTime(burnInTime, node), BurnIn.BurnInTime, ReadWriteStatus.WriteOnly, node);
    }

    //--------
    /// <param name="featureEnabled"></param>
    /// <param name="node"></param>
    internal void SetBurnInEnabledAndRefresh(bool featureEnabled, NetworkNode node)
    {
        //--------
        base.FeatureData[BurnIn.BurnInEnabled].Clear();

        //--------
        QueueAction(() => SetBurnInEnabled(featureEnabled, node), BurnIn.BurnInEnabled, ReadWriteStatus.WriteOnly, node);
    }
}
