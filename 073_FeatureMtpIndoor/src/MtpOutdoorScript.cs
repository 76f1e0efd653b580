#region class reference name MtpOutdoorScript
/// <summary>
/// Base.MtpOutdoorScript provides access to API features used to exchange commands and data between Clients and Slaves.
/// </summary>
internal abstract class MtpOutdoorScript : FeatureGenerics.Scripts.FeatureScript
#endregion
{
	#region constructor
	/// <summary>
	/// Called when the script is initialized
	/// </summary>
	/// <param name="commManager">an instance of the communication manager.</param>
	internal MtpOutdoorScript(CommLayer.ICommunicationManager commManager) : base(commManager)
	{
		// Each table is created under a FeatureSet name and stored under the same name. The Queue
		// and Add methods look tables up by that key, so both sides must use the same name.
		System.Data.DataTable valuesTable = new System.Data.DataTable(Utility.FeatureSet.MtpOutdoor.Values);
		// Column order here fixes the positions AddValuesRow writes into.
		valuesTable.Columns.Add(ResourceLookup.sy(29540), typeof(int));
		valuesTable.Columns.Add(ResourceLookup.sy(29549), typeof(int));
		valuesTable.Columns.Add(ResourceLookup.sy(29525), typeof(int));
		System.Data.DataTable enabledTable = new System.Data.DataTable(Utility.FeatureSet.MtpOutdoor.Enabled);
		// The enabled and resistance tables use their table name as their single column name.
		enabledTable.Columns.Add(Utility.FeatureSet.MtpOutdoor.Enabled, typeof(bool));
		System.Data.DataTable resistanceTable = new System.Data.DataTable(Utility.FeatureSet.MtpOutdoor.SelectedResistance);
		resistanceTable.Columns.Add(Utility.FeatureSet.MtpOutdoor.SelectedResistance, typeof(int));
		// Tables are added to FeatureData only once, here, so adding the same key again elsewhere
		// would collide.
		base.FeatureData.Add(Utility.FeatureSet.MtpOutdoor.Enabled, enabledTable);
		base.FeatureData.Add(Utility.FeatureSet.MtpOutdoor.SelectedResistance, resistanceTable);
		base.FeatureData.Add(Utility.FeatureSet.MtpOutdoor.Values, valuesTable);
	}
	#endregion

	#region class method QueueValuesUpdate
	/// <summary>Clears the values table and queues the values request.</summary>
	/// <param name="node">The network node where the command was called.</param>
	internal void QueueValuesUpdate(NetworkLayout.NetworkNode node)
	{
		MtpOutdoorScript.ValuesCommand command = new MtpOutdoorScript.ValuesCommand();
		command.Owner = this;
		command.node = node;
		base.FeatureData[Utility.FeatureSet.MtpOutdoor.Values].Clear();
		// The read request queues under the same table key it just cleared, so the table stays
		// empty until the handler refills it.
		QueueAction(command.RunValuesRequest, Utility.FeatureSet.MtpOutdoor.Values, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(3), command.node);
	}
	#endregion

	#region class method QueueEnabledUpdate
	/// <summary>Clears the enabled table and queues the enabled request.</summary>
	/// <param name="node">The network node where the command was called.</param>
	internal void QueueEnabledUpdate(NetworkLayout.NetworkNode node)
	{
		MtpOutdoorScript.EnabledCommand command = new MtpOutdoorScript.EnabledCommand();
		command.Owner = this;
		base.FeatureData[Utility.FeatureSet.MtpOutdoor.Enabled].Clear();
		command.node = node;
		QueueAction(command.RunEnabledRequest, Utility.FeatureSet.MtpOutdoor.Enabled, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(3), command.node);
	}
	#endregion

	#region class method QueueHasMtpExtendUpdate
	/// <summary>Clears the selected resistance table and queues the Mtp Extend request.</summary>
	/// <param name="hasMtpExtend">Indicate if Mtp Extend is available</param>
	/// <param name="node">The network node where the command was called.</param>
	internal void QueueHasMtpExtendUpdate(bool hasMtpExtend,  NetworkLayout.NetworkNode node)
	{
		// The flag is stored on the command and reaches ApplyHasMtpExtendRequest when the queued
		// action runs, not when it is queued.
		MtpOutdoorScript.HasMtpExtendCommand command = new MtpOutdoorScript.HasMtpExtendCommand();
		command.Owner = this;
		command.node = node;
		// This request shares its table key with the resistance write, so both clear and refill
		// the same table.
		base.FeatureData[Utility.FeatureSet.MtpOutdoor.SelectedResistance].Clear();
		command.hasMtpExtend = hasMtpExtend;
		QueueAction(command.RunHasMtpExtendRequest, Utility.FeatureSet.MtpOutdoor.SelectedResistance, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(3), command.node);
	}
	#endregion

	#region class method QueueHighTempUpdate
	/// <summary>Checks the given values against their ranges and queues the values write.</summary>
	/// <param name="highTempPerc">high temperature percentage</param>
	/// <param name="dimStart">start of the dimming range</param>
	/// <param name="dimStop">end of the dimming range</param>
	/// <param name="node">The network node where the command was called.</param>
	internal void QueueHighTempUpdate(int highTempPerc, int dimStart, int dimStop, NetworkLayout.NetworkNode node)
	{
		MtpOutdoorScript.HighTempCommand command = new MtpOutdoorScript.HighTempCommand();
		command.Owner = this;
		command.dimStart = dimStart;
		command.dimStop = dimStop;
		command.node = node;
		// Clearing happens before validation, so any old values are dropped even when an
		// ArgumentException follows.
		base.FeatureData[Utility.FeatureSet.MtpOutdoor.Values].Clear();
		// The table was already cleared on the line above, so a request rejected here still leaves
		// the values table empty. Each bound is inclusive, and the high-temperature range is
		// checked on the raw percentage before it is scaled.
		if (highTempPerc > ConstantTable.tb(13) || highTempPerc < ConstantTable.tb(22))
		{
			throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceLookup.sy(29559), ResourceLookup.sy(29448)));
		}
		// dimStart shares its upper bound with highTempPerc but has its own lower bound.
		if (command.dimStart > ConstantTable.tb(13) || command.dimStart < ConstantTable.tb(42))
		{
			throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceLookup.sy(29471), ResourceLookup.sy(29461)));
		}
		// dimStop has its own pair of bounds, so a value accepted for dimStart can still be
		// rejected here.
		if (command.dimStop > ConstantTable.tb(39) || command.dimStop < ConstantTable.tb(45))
		{
			throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceLookup.sy(29484), ResourceLookup.sy(29475)));
		}
		// Only the high-temperature percentage is scaled; dimStart and dimStop reach
		// ApplyHighTempRequest unchanged. Math.Round with no mode rounds a midpoint to the even
		// neighbour, so a product ending in .5 can go down as well as up.
		command.highTempPercentage = (int)System.Math.Round(highTempPerc * ConstantTable.aae(4));
		// Writes queue with a different status constant than the read requests. Keep each queued
		// action paired with the status that matches its kind.
		QueueAction(command.RunHighTempRequest, Utility.FeatureSet.MtpOutdoor.Values, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(1), command.node);
	}
	#endregion

	#region class method QueueEnabledChange
	/// <summary>Clears the enabled table and queues the enabled write.</summary>
	/// <param name="enabled">feature enabled</param>
	/// <param name="node">The network node where the command was called.</param>
	internal void QueueEnabledChange(bool enabled,  NetworkLayout.NetworkNode node)
	{
		MtpOutdoorScript.EnabledChangeCommand command = new MtpOutdoorScript.EnabledChangeCommand();
		command.Owner = this;
		command.enabled = enabled;
		command.node = node;
		base.FeatureData[Utility.FeatureSet.MtpOutdoor.Enabled].Clear();
		QueueAction(command.RunEnabledChangeRequest, Utility.FeatureSet.MtpOutdoor.Enabled, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(1), command.node);
	}
	#endregion

	#region class method QueueSelectedResistanceUpdate
	/// <summary>Checks the given resistance against its range and queues the resistance write.</summary>
	/// <param name="selectedResistance">the included resistance in the DMCL readout</param>
	/// <param name="hasMtpExtend">Indicate if Mtp Extend is available</param>
	/// <param name="node">The network node where the command was called.</param>
	internal void QueueSelectedResistanceUpdate(int selectedResistance, bool hasMtpExtend, NetworkLayout.NetworkNode node)
	{
		MtpOutdoorScript.SelectedResistanceCommand command = new MtpOutdoorScript.SelectedResistanceCommand();
		command.Owner = this;
		// The arguments are copied onto a fresh command object, so the queued action keeps the
		// values from this call even if later calls queue different ones.
		command.selectedResistance = selectedResistance;
		command.hasMtpExtend = hasMtpExtend;
		command.node = node;
		base.FeatureData[Utility.FeatureSet.MtpOutdoor.SelectedResistance].Clear();
		// The range is inclusive at both ends. The value is written unscaled, unlike the
		// high-temperature percentage.
		if (command.selectedResistance < ConstantTable.tb(2) || command.selectedResistance > ConstantTable.tb(3))
		{
			throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceLookup.sy(29498), ResourceLookup.sy(28870)));
		}
		QueueAction(command.RunSelectedResistanceRequest, Utility.FeatureSet.MtpOutdoor.SelectedResistance, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(1), command.node);
	}
	#endregion

	#region method AddValuesRow
	/// <summary>
	/// Adds a new item to the MtpOutdoor values data table.
	/// </summary>
	/// <param name="highTempPerc">High temperature percentage</param>
	/// <param name="dimStart">Start of the dimming range</param>
	/// <param name="dimStop">End of the dimming range</param>
	protected void AddValuesRow(int highTempPerc, int dimStart, int dimStop)
	{
		// get a reference to the data table and add the new row
		System.Data.DataRowCollection rows = base.FeatureData[Utility.FeatureSet.MtpOutdoor.Values].Rows;
		// Each value goes to an array index that must match the column order set in the
		// constructor. Reordering the columns without changing these indexes would put values in
		// the wrong columns.
		object[] row = new object[ConstantTable.tb(4)];
		row[ConstantTable.tb(2)] = highTempPerc;
		row[ConstantTable.tb(0)] = dimStart;
		row[ConstantTable.tb(3)] = dimStop;
		// Rows are appended; the Queue methods clear the table first, so after a refresh it holds
		// only what the handler adds.
		rows.Add(row);
	}
	#endregion

	#region method AddEnabledRow
	/// <summary>
	/// Adds a new item to the MtpOutdoor enabled data table.
	/// </summary>
	/// <param name="enabled">Enabled/Disabled</param>
	protected void AddEnabledRow(bool enabled)
	{
		// get a reference to the data table and add the new row
		System.Data.DataRowCollection rows = base.FeatureData[Utility.FeatureSet.MtpOutdoor.Enabled].Rows;
		// The row array size and index follow the single-column layout of the enabled table.
		object[] row = new object[ConstantTable.tb(0)];
		row[ConstantTable.tb(2)] = enabled;
		rows.Add(row);
	}
	#endregion

	#region method AddSelectedResistanceRow
	/// <summary>
	/// Adds a new item to the MtpOutdoor selected resistance data table.
	/// </summary>
	/// <param name="selectedResistance">this is the included resistance in the DMCL readout</param>
	protected void AddSelectedResistanceRow(int selectedResistance)
	{
		// get a reference to the data table and add the new row
		System.Data.DataRowCollection rows = base.FeatureData[Utility.FeatureSet.MtpOutdoor.SelectedResistance].Rows;
		// The row array size and index follow the single-column layout of the resistance table.
		object[] row = new object[ConstantTable.tb(0)];
		row[ConstantTable.tb(2)] = selectedResistance;
		rows.Add(row);
	}
	#endregion

	#region handler method ApplyValuesRequest
	/// <summary>
	///	Called when a queued values request is executed.
	/// </summary>			
	/// <param name="node">The node that sent this command request to this node.</param> 
	protected abstract void ApplyValuesRequest(NetworkLayout.NetworkNode node);
	#endregion

	#region handler method ApplyEnabledRequest
	/// <summary>
	///	Called when a queued enabled request is executed.
	/// </summary>			
	/// <param name="node">The node that sent this command request to this node.</param> 
	protected abstract void ApplyEnabledRequest(NetworkLayout.NetworkNode node);
	#endregion

	#region handler method ApplyHasMtpExtendRequest
	/// <summary>
	///	Called when a queued Mtp Extend request is executed.
	/// </summary>
	/// <param name="hasMtpExtend">Indicate if Mtp Extend is available</param>		
	/// <param name="node">The node that sent this command request to this node.</param> 
	protected abstract void ApplyHasMtpExtendRequest(bool hasMtpExtend, NetworkLayout.NetworkNode node);
	#endregion

	#region handler method ApplyHighTempRequest
	/// <summary>
	///	Called when a queued values write is executed.
	/// </summary>			
	/// <param name="highTempPerc">high temperature percentage</param>
	/// <param name="dimStart">start of the dimming range</param>
	/// <param name="dimStop">end of the dimming range</param>
	/// <param name="node">The node that sent this command request to this node.</param> 
	protected abstract void ApplyHighTempRequest(int highTempPerc, int dimStart, int dimStop, NetworkLayout.NetworkNode node);
	#endregion

	#region handler method ApplyEnabledChangeRequest
	/// <summary>
	///	Called when a queued enabled write is executed.
	/// </summary>			
	/// <param name="enabled">Enabled/Disabled</param>
	/// <param name="node">The node that sent this command request to this node.</param> 
	protected abstract void ApplyEnabledChangeRequest(bool enabled, NetworkLayout.NetworkNode node);
	#endregion

	#region handler method ApplySelectedResistanceRequest
	/// <summary>
	///	Called when a queued resistance write is executed.
	/// </summary>
	/// <param name="selectedResistance">the included resistance in the DMCL readout</param>	
	/// <param name="hasMtpExtend">Indicate if Mtp Extend is available</param>	
	/// <param name="node">The node that sent this command request to this node.</param> 
	protected abstract void ApplySelectedResistanceRequest(int selectedResistance, bool hasMtpExtend, NetworkLayout.NetworkNode node);
	#endregion

	#region handler method HandleCommandMessage
	/// <summary>Handles a command message.</summary>
	/// <param name="message">The received message.</param>
	protected abstract void HandleCommandMessage(CommLayerInterface.CommunicationMessage message);
	#endregion

	#region handler method HandleResponseMessage
	/// <summary>Handles a response message.</summary>
	/// <param name="message">The received message.</param>
	protected abstract void HandleResponseMessage(CommLayerInterface.CommunicationMessage message);
	#endregion

	#region handler method HandleNotifyMessage
	/// <summary>Handles a notify message.</summary>
	/// <param name="message">The received message.</param>
	protected abstract void HandleNotifyMessage(CommLayerInterface.CommunicationMessage message);
	#endregion

	/// <summary>
	/// Holds the owner and node so the queued parameterless delegate can call the abstract handler
	/// later.
	/// </summary>
	private sealed class ValuesCommand
	{
		#region class reference references
		/// <summary>
		/// Owner must be set before the action is queued; each Queue method sets it right after
		/// construction.
		/// </summary>
		public MtpOutdoorScript Owner;
		public NetworkLayout.NetworkNode node;
		#endregion
		#region class method RunValuesRequest
		internal void RunValuesRequest()
		{
			// Go trigger the calling method
			Owner.ApplyValuesRequest(node);
		}
		#endregion
	}
	private sealed class EnabledCommand
	{
		#region class reference references_1
		public MtpOutdoorScript Owner;
		public NetworkLayout.NetworkNode node;
		#endregion
		#region class method RunEnabledRequest
		internal void RunEnabledRequest()
		{
			// Go trigger the calling method
			Owner.ApplyEnabledRequest(node);
		}
		#endregion
	}
	private sealed class HasMtpExtendCommand
	{
		#region class reference references_2
		public MtpOutdoorScript Owner;
		public bool hasMtpExtend;
		public NetworkLayout.NetworkNode node;
		#endregion
		#region class method RunHasMtpExtendRequest
		internal void RunHasMtpExtendRequest()
		{
			// Go trigger the calling method
			Owner.ApplyHasMtpExtendRequest(hasMtpExtend, node);
		}
		#endregion
	}
	/// <summary>
	/// The percentage held here is already scaled by QueueHighTempUpdate, so the handler never sees
	/// the caller's raw value.
	/// </summary>
	private sealed class HighTempCommand
	{
		#region class reference references_3
		public MtpOutdoorScript Owner;
		public int highTempPercentage;
		public int dimStart;
		public int dimStop;
		public NetworkLayout.NetworkNode node;
		#endregion
		#region class method RunHighTempRequest
		/// <summary>
		/// Runs on the queue's schedule, so the handler sees the node captured when the command was
		/// built.
		/// </summary>
		internal void RunHighTempRequest()
		{
			// Go trigger the calling method
			Owner.ApplyHighTempRequest(highTempPercentage, dimStart, dimStop, node);
		}
		#endregion
	}
	private sealed class EnabledChangeCommand
	{
		#region class reference references_4
		public MtpOutdoorScript Owner;
		public bool enabled;
		public NetworkLayout.NetworkNode node;
		#endregion
		#region class method RunEnabledChangeRequest
		internal void RunEnabledChangeRequest()
		{
			// Go trigger the calling method
			Owner.ApplyEnabledChangeRequest(enabled, node);
		}
		#endregion
	}
	/// <summary>
	/// Carries both the resistance and the extend flag, since the handler takes both.
	/// </summary>
	private sealed class SelectedResistanceCommand
	{
		#region class reference references_5
		public MtpOutdoorScript Owner;
		public int selectedResistance;
		public bool hasMtpExtend;
		public NetworkLayout.NetworkNode node;
		#endregion
		#region class method RunSelectedResistanceRequest
		internal void RunSelectedResistanceRequest()
		{
			// Go trigger the calling method
			Owner.ApplySelectedResistanceRequest(selectedResistance, hasMtpExtend, node);
		}
		#endregion
	}
}
