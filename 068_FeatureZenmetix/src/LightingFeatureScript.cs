/*
 * Holds ten lighting settings as single-column tables and sends each read or write of a setting
 * through the base class's QueueAction. For each setting, a Dispatch method empties that setting's
 * table. It then passes QueueAction a closure over the matching abstract Reset or Set method,
 * along with the setting's key, a Read or Write status and the target node. Values reach the
 * tables only through the Add row helpers, which subclasses call from their own implementations.
 * The constructor must build every table first, because every Dispatch and Add method indexes
 * FeatureData by a key that only the constructor adds.
 */
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;

/// <summary>
/// Base for lighting-controller feature scripts: keeps one single-column DataTable per setting in
/// FeatureData, keyed by the same Zenmetix name used for the table and its column. Subclasses do the
/// device I/O and fill the tables through the Add*Row helpers.
/// </summary>
internal abstract class LightingFeatureScript : FeatureScript
{
	protected LightingFeatureScript(ICommunicationManager commManager) : base(commManager)
	{
		// Each table's name, column name and FeatureData key are the same Zenmetix string, so a reader
		// can find the table by key and the value by column name. FeatureData.Add runs once per
		// key here; adding a setting means adding its table here and its own Dispatch, Add*Row and
		// abstract trio below.
		DataTable enabledTable = new DataTable(Utility.FeatureSet.Zenmetix.Enabled);
		// Enabled and EnableOutputOff are the only bool columns, and the other eight settings use
		// int columns. The typed parameters of the Add helpers below match these column types, so
		// Rows.Add never has to convert a value.
		enabledTable.Columns.Add(Utility.FeatureSet.Zenmetix.Enabled, typeof(bool));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.Enabled, enabledTable);

		DataTable modeTable = new DataTable(Utility.FeatureSet.Zenmetix.Mode);
		modeTable.Columns.Add(Utility.FeatureSet.Zenmetix.Mode, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.Mode, modeTable);

		DataTable activeDimLevelTable = new DataTable(Utility.FeatureSet.Zenmetix.ActiveDimLevel);
		activeDimLevelTable.Columns.Add(Utility.FeatureSet.Zenmetix.ActiveDimLevel, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.ActiveDimLevel, activeDimLevelTable);

		DataTable inactiveDimLevelTable = new DataTable(Utility.FeatureSet.Zenmetix.InactiveDimLevel);
		inactiveDimLevelTable.Columns.Add(Utility.FeatureSet.Zenmetix.InactiveDimLevel, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.InactiveDimLevel, inactiveDimLevelTable);

		DataTable polarityTable = new DataTable(Utility.FeatureSet.Zenmetix.Polarity);
		polarityTable.Columns.Add(Utility.FeatureSet.Zenmetix.Polarity, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.Polarity, polarityTable);

		DataTable fadeOnTimeTable = new DataTable(Utility.FeatureSet.Zenmetix.FadeOnTime);
		fadeOnTimeTable.Columns.Add(Utility.FeatureSet.Zenmetix.FadeOnTime, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.FadeOnTime, fadeOnTimeTable);

		DataTable holdOffDelayTable = new DataTable(Utility.FeatureSet.Zenmetix.HoldOffDelay);
		holdOffDelayTable.Columns.Add(Utility.FeatureSet.Zenmetix.HoldOffDelay, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.HoldOffDelay, holdOffDelayTable);

		DataTable fadeOffTimeTable = new DataTable(Utility.FeatureSet.Zenmetix.FadeOffTime);
		fadeOffTimeTable.Columns.Add(Utility.FeatureSet.Zenmetix.FadeOffTime, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.FadeOffTime, fadeOffTimeTable);

		DataTable switchOffDelayTable = new DataTable(Utility.FeatureSet.Zenmetix.SwitchOffDelay);
		switchOffDelayTable.Columns.Add(Utility.FeatureSet.Zenmetix.SwitchOffDelay, typeof(int));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.SwitchOffDelay, switchOffDelayTable);

		DataTable enableOutputOffTable = new DataTable(Utility.FeatureSet.Zenmetix.EnableOutputOff);
		enableOutputOffTable.Columns.Add(Utility.FeatureSet.Zenmetix.EnableOutputOff, typeof(bool));
		FeatureData.Add(Utility.FeatureSet.Zenmetix.EnableOutputOff, enableOutputOffTable);
	}

	/// <summary>
	/// Reset requests go to QueueAction with ReadWriteStatus.Read, not Write. The closure calls
	/// ResetEnabled for the given node, and the table is emptied first so it holds no row from
	/// before this call.
	/// </summary>
	internal void DispatchEnabledReset(NetworkNode node)
	{
		// DataTable.Clear removes rows only and keeps the Enabled column, so later AddEnabledRow
		// calls still fit the table's schema.
		FeatureData[Utility.FeatureSet.Zenmetix.Enabled].Clear();
		QueueAction(() => ResetEnabled(node), Utility.FeatureSet.Zenmetix.Enabled, ReadWriteStatus.Read, node);
	}

	/// <summary>
	/// The closure captures enabled and node as passed to this call, so the value given here is the
	/// one SetEnabled receives whenever QueueAction invokes it.
	/// </summary>
	internal void DispatchEnabledSet(bool enabled, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Enabled].Clear();
		// Set requests pass the same Zenmetix key used to index FeatureData, paired with Write
		// status, so every action is tied to exactly one setting's table.
		QueueAction(() => SetEnabled(enabled, node), Utility.FeatureSet.Zenmetix.Enabled, ReadWriteStatus.Write, node);
	}

	/// <summary>
	/// The Mode pair repeats the Enabled pattern of clear-then-queue on its own table. Every later
	/// pair differs only in the key, the value type and the abstract method the closure calls.
	/// </summary>
	internal void DispatchModeReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Mode].Clear();
		QueueAction(() => ResetMode(node), Utility.FeatureSet.Zenmetix.Mode, ReadWriteStatus.Read, node);
	}

	/// <summary>
	/// The mode is passed through as an int with no range check here, so any value reaches SetMode
	/// unchanged; the same holds for every int setting below.
	/// </summary>
	internal void DispatchModeSet(int mode, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Mode].Clear();
		QueueAction(() => SetMode(mode, node), Utility.FeatureSet.Zenmetix.Mode, ReadWriteStatus.Write, node);
	}

	internal void DispatchActiveDimLevelReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.ActiveDimLevel].Clear();
		QueueAction(() => ResetActiveDimLevel(node), Utility.FeatureSet.Zenmetix.ActiveDimLevel, ReadWriteStatus.Read, node);
	}

	internal void DispatchActiveDimLevelSet(int activeDimLevel, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.ActiveDimLevel].Clear();
		QueueAction(() => SetActiveDimLevel(activeDimLevel, node), Utility.FeatureSet.Zenmetix.ActiveDimLevel, ReadWriteStatus.Write, node);
	}

	internal void DispatchInactiveDimLevelReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.InactiveDimLevel].Clear();
		QueueAction(() => ResetInactiveDimLevel(node), Utility.FeatureSet.Zenmetix.InactiveDimLevel, ReadWriteStatus.Read, node);
	}

	internal void DispatchInactiveDimLevelSet(int inactiveDimLevel, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.InactiveDimLevel].Clear();
		QueueAction(() => SetInactiveDimLevel(inactiveDimLevel, node), Utility.FeatureSet.Zenmetix.InactiveDimLevel, ReadWriteStatus.Write, node);
	}

	internal void DispatchPolarityReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Polarity].Clear();
		QueueAction(() => ResetPolarity(node), Utility.FeatureSet.Zenmetix.Polarity, ReadWriteStatus.Read, node);
	}

	internal void DispatchPolaritySet(int polarity, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Polarity].Clear();
		QueueAction(() => SetPolarity(polarity, node), Utility.FeatureSet.Zenmetix.Polarity, ReadWriteStatus.Write, node);
	}

	internal void DispatchFadeOnTimeReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.FadeOnTime].Clear();
		QueueAction(() => ResetFadeOnTime(node), Utility.FeatureSet.Zenmetix.FadeOnTime, ReadWriteStatus.Read, node);
	}

	internal void DispatchFadeOnTimeSet(int fadeOnTime, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.FadeOnTime].Clear();
		QueueAction(() => SetFadeOnTime(fadeOnTime, node), Utility.FeatureSet.Zenmetix.FadeOnTime, ReadWriteStatus.Write, node);
	}

	/// <summary>
	/// HoldOffDelay follows the same shape, so its Reset also carries Read status while its Set
	/// carries Write.
	/// </summary>
	internal void DispatchHoldOffDelayReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.HoldOffDelay].Clear();
		QueueAction(() => ResetHoldOffDelay(node), Utility.FeatureSet.Zenmetix.HoldOffDelay, ReadWriteStatus.Read, node);
	}

	internal void DispatchHoldOffDelaySet(int holdOffDelay, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.HoldOffDelay].Clear();
		QueueAction(() => SetHoldOffDelay(holdOffDelay, node), Utility.FeatureSet.Zenmetix.HoldOffDelay, ReadWriteStatus.Write, node);
	}

	internal void DispatchFadeOffTimeReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.FadeOffTime].Clear();
		QueueAction(() => ResetFadeOffTime(node), Utility.FeatureSet.Zenmetix.FadeOffTime, ReadWriteStatus.Read, node);
	}

	internal void DispatchFadeOffTimeSet(int fadeOffTime, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.FadeOffTime].Clear();
		QueueAction(() => SetFadeOffTime(fadeOffTime, node), Utility.FeatureSet.Zenmetix.FadeOffTime, ReadWriteStatus.Write, node);
	}

	internal void DispatchSwitchOffDelayReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.SwitchOffDelay].Clear();
		QueueAction(() => ResetSwitchOffDelay(node), Utility.FeatureSet.Zenmetix.SwitchOffDelay, ReadWriteStatus.Read, node);
	}

	internal void DispatchSwitchOffDelaySet(int switchOffDelay, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.SwitchOffDelay].Clear();
		QueueAction(() => SetSwitchOffDelay(switchOffDelay, node), Utility.FeatureSet.Zenmetix.SwitchOffDelay, ReadWriteStatus.Write, node);
	}

	internal void DispatchEnableOutputOffReset(NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.EnableOutputOff].Clear();
		QueueAction(() => ResetEnableOutputOff(node), Utility.FeatureSet.Zenmetix.EnableOutputOff, ReadWriteStatus.Read, node);
	}

	/// <summary>
	/// Like Enabled, this is a bool setting, so its Set dispatch takes a bool rather than an int to
	/// match the bool column created in the constructor.
	/// </summary>
	internal void DispatchEnableOutputOffSet(bool enableOutputOff, NetworkNode node)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.EnableOutputOff].Clear();
		QueueAction(() => SetEnableOutputOff(enableOutputOff, node), Utility.FeatureSet.Zenmetix.EnableOutputOff, ReadWriteStatus.Write, node);
	}

	/// <summary>
	/// Rows.Add with a single value fills the table's only column. For example, after
	/// DispatchEnabledSet clears the table, AddEnabledRow(true) leaves one row whose Enabled column
	/// reads true, unless more rows are added.
	/// </summary>
	protected void AddEnabledRow(bool enabled)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Enabled].Rows.Add(enabled);
	}

	/// <summary>
	/// Mode and the seven other int helpers take an int, matching the int columns from the
	/// constructor. No range or duplicate check is made, so any int is stored exactly as given.
	/// </summary>
	protected void AddModeRow(int mode)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Mode].Rows.Add(mode);
	}

	protected void AddActiveDimLevelRow(int activeDimLevel)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.ActiveDimLevel].Rows.Add(activeDimLevel);
	}

	protected void AddInactiveDimLevelRow(int inactiveDimLevel)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.InactiveDimLevel].Rows.Add(inactiveDimLevel);
	}

	protected void AddPolarityRow(int polarity)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.Polarity].Rows.Add(polarity);
	}

	protected void AddFadeOnTimeRow(int fadeOnTime)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.FadeOnTime].Rows.Add(fadeOnTime);
	}

	protected void AddHoldOffDelayRow(int holdOffDelay)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.HoldOffDelay].Rows.Add(holdOffDelay);
	}

	protected void AddFadeOffTimeRow(int fadeOffTime)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.FadeOffTime].Rows.Add(fadeOffTime);
	}

	protected void AddSwitchOffDelayRow(int switchOffDelay)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.SwitchOffDelay].Rows.Add(switchOffDelay);
	}

	/// <summary>
	/// Each helper appends rather than replaces, so calling one twice without a Dispatch in between
	/// leaves two rows in that table. Only the Dispatch methods clear them.
	/// </summary>
	protected void AddEnableOutputOffRow(bool enableOutputOff)
	{
		FeatureData[Utility.FeatureSet.Zenmetix.EnableOutputOff].Rows.Add(enableOutputOff);
	}

	/// <summary>
	/// Each setting has an abstract trio. Within this class, Reset and Set are reached only through
	/// the closures built by the Dispatch methods, and the Handle message method is not called at
	/// all.
	/// </summary>
	protected abstract void ResetEnabled(NetworkNode node);
	protected abstract void SetEnabled(bool enabled, NetworkNode node);
	/// <summary>
	/// The Handle methods receive the whole CommunicationMessage, so turning it into a value for
	/// the matching Add helper is left to the subclass.
	/// </summary>
	protected abstract void HandleEnabledMessage(CommunicationMessage message);
	protected abstract void ResetMode(NetworkNode node);
	protected abstract void SetMode(int mode, NetworkNode node);
	protected abstract void HandleModeMessage(CommunicationMessage message);
	protected abstract void ResetActiveDimLevel(NetworkNode node);
	protected abstract void SetActiveDimLevel(int activeDimLevel, NetworkNode node);
	protected abstract void HandleActiveDimLevelMessage(CommunicationMessage message);
	protected abstract void ResetInactiveDimLevel(NetworkNode node);
	protected abstract void SetInactiveDimLevel(int inactiveDimLevel, NetworkNode node);
	protected abstract void HandleInactiveDimLevelMessage(CommunicationMessage message);
	protected abstract void ResetPolarity(NetworkNode node);
	protected abstract void SetPolarity(int polarity, NetworkNode node);
	protected abstract void HandlePolarityMessage(CommunicationMessage message);
	protected abstract void ResetFadeOnTime(NetworkNode node);
	protected abstract void SetFadeOnTime(int fadeOnTime, NetworkNode node);
	protected abstract void HandleFadeOnTimeMessage(CommunicationMessage message);
	protected abstract void ResetHoldOffDelay(NetworkNode node);
	protected abstract void SetHoldOffDelay(int holdOffDelay, NetworkNode node);
	protected abstract void HandleHoldOffDelayMessage(CommunicationMessage message);
	protected abstract void ResetFadeOffTime(NetworkNode node);
	protected abstract void SetFadeOffTime(int fadeOffTime, NetworkNode node);
	protected abstract void HandleFadeOffTimeMessage(CommunicationMessage message);
	protected abstract void ResetSwitchOffDelay(NetworkNode node);
	protected abstract void SetSwitchOffDelay(int switchOffDelay, NetworkNode node);
	protected abstract void HandleSwitchOffDelayMessage(CommunicationMessage message);
	/// <summary>
	/// EnableOutputOff ends the list. Adding an eleventh setting needs a table in the constructor,
	/// a Dispatch pair, an Add helper and a trio here, all keyed by one Zenmetix string.
	/// </summary>
	protected abstract void ResetEnableOutputOff(NetworkNode node);
	protected abstract void SetEnableOutputOff(bool enableOutputOff, NetworkNode node);
	protected abstract void HandleEnableOutputOffMessage(CommunicationMessage message);
}
