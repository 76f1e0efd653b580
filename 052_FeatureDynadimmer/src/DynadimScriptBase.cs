/*
 * Holds the shared state for the Dynadim feature script: one DataTable per setting in the base
 * class's FeatureData, plus the queueing of reads and writes for a network node. Each Queue method
 * clears its table, then hands QueueAction a delegate, a table key, a ReadWriteStatus and the
 * node. The delegate calls an abstract Send method whose encoding a derived class supplies. The
 * abstract handlers and the protected Add...Row helpers let derived classes put decoded values
 * back into those tables. A table cleared by a Queue call stays empty until one of those helpers
 * adds rows again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FeatureDynadimmer;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// The script controlling the Dynadim feature.
/// </summary>
/// <seealso cref="T:FeatureGenerics.Scripts.FeatureScript" />
internal abstract class DynadimScriptBase : FeatureScript
{
	private const int DirectArcPowerControl = -1;

	/// <summary>
	/// Starts as an empty list for derived classes to fill.
	/// </summary>
	protected List<DynadimScriptScene> _scenes = new List<DynadimScriptScene>();

	protected int _numberOfScenes;

	protected int _numberOfScenesRetrieved;

	protected int _numberOfScenesRead;

	protected int _queueItemsToBeSent;

	protected bool _timeBasedBuffer;

	protected bool _overrideModeBuffer;

	/// <exclude />
	public abstract void ApplyScenes(List<DynadimScriptScene> scenes, NetworkLayout.NetworkNode node, int maxNumberOfScenes);

	/// <exclude />
	public abstract void ApplyScene(DynadimScriptScene scene, int sceneNumber, NetworkLayout.NetworkNode node, int maxNumberOfScenes);

	/// <exclude />
	protected abstract void SendMinDimLevelRead(NetworkLayout.NetworkNode node);

	/// <exclude />
	protected abstract void SendMidnightLineRead(NetworkLayout.NetworkNode node);

	/// <exclude />
	protected abstract void SendTimeBasedRead(NetworkLayout.NetworkNode node);

	/// <exclude />
	protected abstract void SendScenesUpdate(NetworkLayout.NetworkNode node, int maxNumberOfScenes);

	/// <exclude />
	protected abstract void SendMidnightLine(int midnightLine, NetworkLayout.NetworkNode node);

	/// <exclude />
	protected abstract void SendTimeBased(bool timeBased, NetworkLayout.NetworkNode node);

	/// <exclude />
	protected abstract void HandleMessageForNode(CommunicationMessage message, NetworkLayout.NetworkNode node);

	/// <exclude />
	protected abstract void HandleMessage(CommunicationMessage message);

	/// <exclude />
	protected abstract void HandleResponseMessage(CommunicationMessage message);

	/// <exclude />
	protected abstract void HandleSceneStatusMessage(CommunicationMessage message, int maxNumberOfScenes);

	/// <summary>
	/// Each table is stored in FeatureData under the same key as its table name, so later lookups
	/// by that key find the same table object.
	/// </summary>
	protected DynadimScriptBase(ICommunicationManager commManager)
		: base(commManager)
	{
		DataTable featureData = new DataTable(FeatureSet.Dynadim.Scenes);
		// WriteScenes adds rows by position, so these five columns must stay in this order: dim
		// level, hour, minute, fade, validity flag.
		featureData.Columns.Add(FeatureParameters.DimLevel, typeof(int));
		featureData.Columns.Add(FeatureParameters.Hour, typeof(int));
		featureData.Columns.Add(FeatureParameters.Minute, typeof(int));
		featureData.Columns.Add(FeatureParameters.Fade, typeof(int));
		featureData.Columns.Add(FeatureParameters.ConfigurationValid, typeof(bool));
		base.FeatureData.Add(FeatureSet.Dynadim.Scenes, featureData);
		DataTable minDimLevel = new DataTable(FeatureSet.Dynadim.MinDimLevel);
		minDimLevel.Columns.Add(FeatureParameters.MinDimLevel, typeof(int));
		base.FeatureData.Add(FeatureSet.Dynadim.MinDimLevel, minDimLevel);
		DataTable timeBased = new DataTable(FeatureSet.Dynadim.TimeBased);
		// The single column takes the table's own key as its name rather than a FeatureParameters
		// name.
		timeBased.Columns.Add(FeatureSet.Dynadim.TimeBased, typeof(bool));
		base.FeatureData.Add(FeatureSet.Dynadim.TimeBased, timeBased);
		DataTable numberOfScenes = new DataTable(FeatureSet.Dynadim.NumberOfScenes);
		numberOfScenes.Columns.Add(FeatureParameters.NumberOfScenes, typeof(int));
		base.FeatureData.Add(FeatureSet.Dynadim.NumberOfScenes, numberOfScenes);
	}

	/// <exclude />
	public void QueueScenesUpdate(NetworkLayout.NetworkNode node, int maxNumberOfScenes)
	{
		// Clear empties the table before the request is queued, so no earlier scene rows remain to
		// be mixed with the new reply.
		FeatureData[FeatureSet.Dynadim.Scenes].Clear();
		QueueAction(delegate
		{
			SendScenesUpdate(node, maxNumberOfScenes);
		}, FeatureSet.Dynadim.Scenes, ReadWriteStatus.PeriodicallyCheck, node);
	}

	/// <exclude />
	public void QueueMinDimLevelRead(NetworkLayout.NetworkNode node)
	{
		FeatureData[FeatureSet.Dynadim.MinDimLevel].Clear();
		// Reads are queued as PeriodicallyCheck rather than Write, unlike the set operations
		// below.
		QueueAction(delegate
		{
			SendMinDimLevelRead(node);
		}, FeatureSet.Dynadim.MinDimLevel, ReadWriteStatus.PeriodicallyCheck, node);
	}

	/// <exclude />
	public void QueueMidnightLineRead(NetworkLayout.NetworkNode node)
	{
		// Indexes a key that this constructor does not add to FeatureData.
		FeatureData[FeatureSet.Dynadim.MidnightLine].Clear();
		QueueAction(delegate
		{
			SendMidnightLineRead(node);
		}, FeatureSet.Dynadim.MidnightLine, ReadWriteStatus.PeriodicallyCheck, node);
	}

	/// <exclude />
	public void QueueTimeBasedRead(NetworkLayout.NetworkNode node)
	{
		FeatureData[FeatureSet.Dynadim.TimeBased].Clear();
		QueueAction(delegate
		{
			SendTimeBasedRead(node);
		}, FeatureSet.Dynadim.TimeBased, ReadWriteStatus.PeriodicallyCheck, node);
	}

	/// <exclude />
	public void QueueLightLevel(byte lightLevel, NetworkLayout.NetworkNode node)
	{
		QueueAction(delegate
		{
			// The first argument is -1, the same value as DirectArcPowerControl. The payload is
			// one byte holding the level, and no table is cleared first.
			WriteCommand(-1, new byte[1]
			{
				lightLevel
			}, node);
		}, FeatureSet.Dynadim.LightLevel, ReadWriteStatus.Write, node);
	}

	/// <exclude />
	public virtual void QueueTimeBased(bool timeBased, NetworkLayout.NetworkNode node)
	{
		// Rows are cleared before any range check, so a value that is later rejected still leaves
		// the table empty.
		FeatureData[FeatureSet.Dynadim.TimeBased].Rows.Clear();
		QueueAction(delegate
		{
			SendTimeBased(timeBased, node);
		}, FeatureSet.Dynadim.TimeBased, ReadWriteStatus.Write, node);
	}

	/// <exclude />
	public void QueueMidnightLine(int midnightLine, NetworkLayout.NetworkNode node)
	{
		// This clear also runs before validation, so an out-of-range call empties the MidnightLine
		// table and then throws.
		FeatureData[FeatureSet.Dynadim.MidnightLine].Rows.Clear();
		// The range is checked when this method is called, not inside the delegate, so the caller
		// gets the ArgumentException at once. For example, the minimum minus one fails here and
		// nothing is queued. Both bounds are inclusive.
		if (midnightLine < FeatureValueValidator.GetMidnightLineMinValue())
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureParameters.MidnightLine, FeatureValueValidator.Range(FeatureValueValidator.GetMidnightLineMinValue(), FeatureValueValidator.GetMidnightLineMaxValue())));
		}
		// Gives the same message as the lower-bound check, since both report the full allowed
		// range.
		if (midnightLine > FeatureValueValidator.GetMidnightLineMaxValue())
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureParameters.MidnightLine, FeatureValueValidator.Range(FeatureValueValidator.GetMidnightLineMinValue(), FeatureValueValidator.GetMidnightLineMaxValue())));
		}
		QueueAction(delegate
		{
			SendMidnightLine(midnightLine, node);
		}, FeatureSet.Dynadim.MidnightLine, ReadWriteStatus.Write, node);
	}

	/// <exclude />
	public void WriteScenes(List<DynadimScriptScene> scenes, bool configurationValid)
	{
		// Rows are appended without clearing, so calling twice with the same list doubles the
		// rows. An empty list adds nothing, and every row gets the same configurationValid value.
		foreach (DynadimScriptScene current in scenes)
		{
			FeatureData[FeatureSet.Dynadim.Scenes].Rows.Add(new object[5]
			{
				current.DimLevel,
				current.Hour,
				current.Minute,
				current.Fade,
				configurationValid
			});
		}
	}

	/// <exclude />
	protected void AddMinDimLevelRow(int minDimLevel)
	{
		// Each Add...Row helper appends one single-value row. Repeated calls add rows rather than
		// replacing the earlier value.
		FeatureData[FeatureSet.Dynadim.MinDimLevel].Rows.Add(new object[1]
		{
			minDimLevel
		});
	}

	/// <exclude />
	protected void AddMidnightLineRow(int midnightLine)
	{
		FeatureData[FeatureSet.Dynadim.MidnightLine].Rows.Add(new object[1]
		{
			midnightLine
		});
	}

	/// <exclude />
	protected void AddTimeBasedRow(bool timeBased)
	{
		FeatureData[FeatureSet.Dynadim.TimeBased].Rows.Add(new object[1]
		{
			timeBased
		});
	}

	/// <exclude />
	protected void AddNumberOfScenesRow(int numberOfScenes)
	{
		FeatureData[FeatureSet.Dynadim.NumberOfScenes].Rows.Add(new object[1]
		{
			numberOfScenes
		});
	}
}
