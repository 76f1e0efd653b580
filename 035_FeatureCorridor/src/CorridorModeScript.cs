/*
 * Keeps corridor mode settings for network nodes in named single-column tables and queues deferred
 * actions that reset or write those settings. The constructor registers one Int32 table per
 * setting in FeatureData, keyed by that setting's name. The same key is used later to clear the
 * table and to tag queued actions. Each Queue*Reset and Replace* method clears its table and then
 * passes QueueAction a closure over an abstract Reset* or Set* method that a subclass implements.
 * Replace* validates the value and throws ArgumentException before anything is cleared or queued.
 * The protected Add*Row helpers let subclasses append values to the same tables.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// Subclasses supply the node-specific reset and set operations below. This base class only runs
/// them through QueueAction, so none of them runs at the moment a Queue* or Replace* method is
/// called.
/// </summary>
internal abstract class CorridorModeScript : FeatureScript
{
    protected abstract void ResetNormalLevel(NetworkNode node);

    protected abstract void ResetBackgroundLevel(NetworkNode node);

    protected abstract void ResetFadeTime(NetworkNode node);

    protected abstract void ResetProlongTime(NetworkNode node);

    protected abstract void ResetActivationTime(NetworkNode node);

    protected abstract void SetNormalLevel(int normalLevel, NetworkNode node);

    protected abstract void SetBackgroundLevel(int backgroundLevel, NetworkNode node);

    protected abstract void SetFadeTime(int fadeTime, NetworkNode node);

    protected abstract void SetProlongTime(int prolongTime, NetworkNode node);

    protected abstract void SetActivationTime(int activationTime, NetworkNode node);


	/// <summary>
	/// Builds six tables, each named after its setting key and holding one Int32 column of the same
	/// name. They are registered in FeatureData under that key. The later Clear and Rows.Add calls
	/// look tables up by these keys, so this constructor must have run first.
	/// </summary>
	internal CorridorModeScript(ICommunicationManager commManager)
		: base(commManager)
	{
		//Add the columns to the DataTables
		DataTable normalLevelTable = new DataTable(FeatureSet.CorridorMode.NormalLevel);
		DataTable backgroundLevelTable = new DataTable(FeatureSet.CorridorMode.BackgroundLevel);
		DataTable fadeTimeTable = new DataTable(FeatureSet.CorridorMode.FadeTime);
		DataTable fadeDelayTimeTable = new DataTable(FeatureSet.CorridorMode.FadeDelayTime);
		DataTable prolongTimeTable = new DataTable(FeatureSet.CorridorMode.ProlongTime);
		DataTable activationTimeTable = new DataTable(FeatureSet.CorridorMode.ActivationTime);

		normalLevelTable.Columns.Add(FeatureSet.CorridorMode.NormalLevel, typeof(Int32));
		backgroundLevelTable.Columns.Add(FeatureSet.CorridorMode.BackgroundLevel, typeof(Int32));
		fadeTimeTable.Columns.Add(FeatureSet.CorridorMode.FadeTime, typeof(Int32));
		fadeDelayTimeTable.Columns.Add(FeatureSet.CorridorMode.FadeDelayTime, typeof(Int32));
		prolongTimeTable.Columns.Add(FeatureSet.CorridorMode.ProlongTime, typeof(Int32));
		activationTimeTable.Columns.Add(FeatureSet.CorridorMode.ActivationTime, typeof(Int32));


		//Add the DataTables to the output
		FeatureData.Add(FeatureSet.CorridorMode.NormalLevel, normalLevelTable);
		FeatureData.Add(FeatureSet.CorridorMode.BackgroundLevel, backgroundLevelTable);
		FeatureData.Add(FeatureSet.CorridorMode.FadeTime, fadeTimeTable);
		FeatureData.Add(FeatureSet.CorridorMode.FadeDelayTime, fadeDelayTimeTable);
		FeatureData.Add(FeatureSet.CorridorMode.ProlongTime, prolongTimeTable);
		FeatureData.Add(FeatureSet.CorridorMode.ActivationTime, activationTimeTable);
	}

	/// <summary>
	/// Clears earlier rows from this setting's table and queues ResetNormalLevel for the node,
	/// tagged ReadWriteable. The other Queue*Reset methods follow the same pattern for their own
	/// setting.
	/// </summary>
	internal void QueueNormalLevelReset(NetworkNode node)
	{
		FeatureData[FeatureSet.CorridorMode.NormalLevel].Clear();
		// The lambda captures node, so the queued reset targets that node whenever QueueAction
		// runs it.
		QueueAction(() => ResetNormalLevel(node), FeatureSet.CorridorMode.NormalLevel, ReadWriteStatus.ReadWriteable, node);
	}

	internal void QueueBackgroundLevelReset(NetworkNode node)
	{
		FeatureData[FeatureSet.CorridorMode.BackgroundLevel].Clear();
		QueueAction(() => ResetBackgroundLevel(node), FeatureSet.CorridorMode.BackgroundLevel, ReadWriteStatus.ReadWriteable, node);
	}

	internal void QueueFadeTimeReset(NetworkNode node)
	{
		FeatureData[FeatureSet.CorridorMode.FadeTime].Clear();
		QueueAction(() => ResetFadeTime(node), FeatureSet.CorridorMode.FadeTime, ReadWriteStatus.ReadWriteable, node);
	}

	internal void QueueProlongTimeReset(NetworkNode node)
	{
		FeatureData[FeatureSet.CorridorMode.ProlongTime].Clear();
		QueueAction(() => ResetProlongTime(node), FeatureSet.CorridorMode.ProlongTime, ReadWriteStatus.ReadWriteable, node);
	}

	internal void QueueActivationTimeReset(NetworkNode node)
	{
		FeatureData[FeatureSet.CorridorMode.ActivationTime].Clear();
		QueueAction(() => ResetActivationTime(node), FeatureSet.CorridorMode.ActivationTime, ReadWriteStatus.ReadWriteable, node);
	}

	/// <summary>
	/// Rejects zero and any value at or above the bound returned by IntLookup.oa(5). On rejection
	/// the method throws before clearing, so the table keeps its rows and nothing is queued.
	/// </summary>
	internal void ReplaceNormalLevel(int normalLevel, NetworkNode node)
	{
		if (normalLevel == 0 || normalLevel >= IntLookup.oa(5))
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CorridorMode.NormalLevel, "CorridorNormalLevel"));

		FeatureData[FeatureSet.CorridorMode.NormalLevel].Clear();
		// Write requests are tagged Writeable, while the reset methods above use ReadWriteable.
		// The captured normalLevel is the value that has already passed the check.
		QueueAction(() => SetNormalLevel(normalLevel, node), FeatureSet.CorridorMode.NormalLevel, ReadWriteStatus.Writeable, node);
	}

	/// <summary>
	/// Uses the same rule as ReplaceNormalLevel: zero and values at or above the IntLookup.oa(5)
	/// bound throw ArgumentException.
	/// </summary>
	internal void ReplaceBackgroundLevel(int backgroundLevel, NetworkNode node)
	{
		if (backgroundLevel == 0 || backgroundLevel >= IntLookup.oa(5))
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CorridorMode.BackgroundLevel, "CorridorBackgroundLevel"));

		FeatureData[FeatureSet.CorridorMode.BackgroundLevel].Clear();
		QueueAction(() => SetBackgroundLevel(backgroundLevel, node), FeatureSet.CorridorMode.BackgroundLevel, ReadWriteStatus.Writeable, node);
	}

	/// <summary>
	/// Accepts only values from IntLookup.oa(1) to IntLookup.oa(8), with both ends included. A
	/// value equal to either bound passes.
	/// </summary>
	internal void ReplaceFadeTime(int fadeTime, NetworkNode node)
	{
		if (fadeTime > IntLookup.oa(8) || fadeTime < IntLookup.oa(1))
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CorridorMode.FadeTime, "CorridorFadeTime"));

		FeatureData[FeatureSet.CorridorMode.FadeTime].Clear();
		QueueAction(() => SetFadeTime(fadeTime, node), FeatureSet.CorridorMode.FadeTime, ReadWriteStatus.Writeable, node);
	}

	/// <summary>
	/// Accepts only values from IntLookup.oa(1) to IntLookup.oa(5), with both ends included.
	/// </summary>
	internal void ReplaceProlongTime(int prolongTime, NetworkNode node)
	{
		if (prolongTime > IntLookup.oa(5) || prolongTime < IntLookup.oa(1))
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CorridorMode.ProlongTime, "CorridorProlongTime"));

		FeatureData[FeatureSet.CorridorMode.ProlongTime].Clear();
		QueueAction(() => SetProlongTime(prolongTime, node), FeatureSet.CorridorMode.ProlongTime, ReadWriteStatus.Writeable, node);
	}

	/// <summary>
	/// Uses the same inclusive range as ReplaceProlongTime. Only the setting key, the exception
	/// text and the queued SetActivationTime call differ.
	/// </summary>
	internal void ReplaceActivationTime(int activationTime, NetworkNode node)
	{
		if (activationTime > IntLookup.oa(5) || activationTime < IntLookup.oa(1))
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.CorridorMode.ActivationTime, "CorridorActivationTime"));

		FeatureData[FeatureSet.CorridorMode.ActivationTime].Clear();
		QueueAction(() => SetActivationTime(activationTime, node), FeatureSet.CorridorMode.ActivationTime, ReadWriteStatus.Writeable, node);
	}

	/// <summary>
	/// Appends one row to the table without clearing it, so repeated calls add more rows. The value
	/// is boxed into the Int32 column created by the constructor.
	/// </summary>
	protected void AddNormalLevelRow(int normalLevel)
	{
		FeatureData[FeatureSet.CorridorMode.NormalLevel].Rows.Add(new object[] { normalLevel });
	}

	protected void AddBackgroundLevelRow(int backgroundLevel)
	{
		FeatureData[FeatureSet.CorridorMode.BackgroundLevel].Rows.Add(new object[] { backgroundLevel });
	}

	/// <summary>
	/// Each Add*Row helper writes only to the table matching its setting key. The tables are
	/// cleared only by the Queue*Reset and Replace* methods.
	/// </summary>
	protected void AddFadeTimeRow(int fadeTime)
	{
		FeatureData[FeatureSet.CorridorMode.FadeTime].Rows.Add(new object[] { fadeTime });
	}

	protected void AddProlongTimeRow(int prolongTime)
	{
		FeatureData[FeatureSet.CorridorMode.ProlongTime].Rows.Add(new object[] { prolongTime });
	}

	protected void AddActivationTimeRow(int activationTime)
	{
		FeatureData[FeatureSet.CorridorMode.ActivationTime].Rows.Add(new object[] { activationTime });
	}
}
