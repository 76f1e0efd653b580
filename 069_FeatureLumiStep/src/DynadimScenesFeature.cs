/*
 * Reads and writes a node's scene schedule through memory-bank reads and command entries. A read
 * pass starts in WriteScenesToNode, which resets the shared state and reads a header entry.
 * ReadActionsFromMemory then queues the check reads and one scene read per expected scene. Check
 * callbacks AND their results into ChecksPassed, while scene callbacks fill Scenes and report rows
 * once SceneIndex reaches ExpectedSceneCount. Writing goes through ApplyDimSchedule, which
 * validates every built scene, then queues setting writes followed by the scenes sorted by time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureDynadimmer;
using FeatureGenerics;
using NetworkLayout;
using Utility;

internal class DynadimScenesFeature : LumiStepScriptBase
{
	internal DynadimScenesFeature(ICommunicationManager commManager)
		: base(commManager)
	{
		// Scenes start empty and are cleared again at the start of each read pass.
		Scenes = new List<DynadimScriptScene>();
	}

	/// <summary>
	/// Holds scenes decoded during a read pass. An entry is left out when its hour or minute holds
	/// the marker value checked in ReadScenesQueue.
	/// </summary>
	protected List<DynadimScriptScene> Scenes { get; set; }

	/// <summary>
	/// Taken from the header response, it is the SceneIndex value at which collected rows are
	/// reported.
	/// </summary>
	protected int ExpectedSceneCount { get; set; }

	protected int SceneIndex { get; set; }

	/// <summary>
	/// Combined with &amp;= by each check callback, so one failed check keeps it false for the rest
	/// of the pass.
	/// </summary>
	protected bool ChecksPassed { get; set; }

	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort> { (ushort)AddressConstants.oo(8) };
	}

	/// <summary>
	/// Despite its name, this issues a memory-bank read; ReadCentralDimmingReturned turns the
	/// response into the enabled row.
	/// </summary>
	protected override void WriteEnabledToNode(NetworkNode node)
	{
		ReadMemoryBank(
			(ushort)AddressConstants.oo(9),
			(byte)AddressConstants.oo(10),
			(byte)AddressConstants.oo(0),
			ReadCentralDimmingReturned,
			node);
	}

	/// <summary>
	/// State must be reset before the header read, because its callbacks arrive later and would
	/// otherwise mix counts and scenes from an earlier pass.
	/// </summary>
	protected override void WriteScenesToNode(NetworkNode node)
	{
		SceneIndex = AddressConstants.oo(1);
		ExpectedSceneCount = AddressConstants.oo(1);
		ChecksPassed = AddressConstants.oo(0) != 0;
		Scenes.Clear();
		ReadSceneEntries(node);
	}

	/// <summary>
	/// Every scene is validated before anything is queued, so one invalid scene throws
	/// ArgumentException and nothing is written.
	/// </summary>
	protected override void ApplyDimSchedule(int dimPeriod, int dimLevel, NetworkNode node)
	{
		List<DynadimScriptScene> scenes = BuildDimScenes(dimPeriod, dimLevel);

		List<Action> readActions = new List<Action>();

		foreach (var scene in scenes)
		{
			if (scene.Fade != 0)
			{
				throw new ArgumentException(string.Format(
					FeatureGenericStrings.Script_FeatureValueNotWithinRange,
					StringTable.ok(20741),
					StringTable.ok(20750)));
			}

			// The upper bound here is also the factor WriteScene multiplies the level by.
			if (scene.DimLevel > AddressConstants.oo(5) || scene.DimLevel < AddressConstants.oo(1))
			{
				throw new ArgumentException(string.Format(
					FeatureGenericStrings.Script_FeatureValueNotWithinRange,
					StringTable.ok(20756),
					StringTable.ok(20832)));
			}

			// Only three hour values are accepted.
			if (scene.Hour != AddressConstants.oo(11) && scene.Hour != 0 && scene.Hour != AddressConstants.oo(4))
			{
				throw new ArgumentException(string.Format(
					FeatureGenericStrings.Script_FeatureValueNotWithinRange,
					StringTable.ok(20838),
					StringTable.ok(20851)));
			}

			if (scene.Minute != 0)
			{
				throw new ArgumentException(string.Format(
					FeatureGenericStrings.Script_FeatureValueNotWithinRange,
					StringTable.ok(20803),
					StringTable.ok(20750)));
			}
		}

		// These setting writes are queued before any scene, and the queue keeps list order.
		readActions.Add(() => WriteOverrideEnabled(AddressConstants.oo(1) != 0, node));
		readActions.Add(() => WriteTimeBasedControl(AddressConstants.oo(1) != 0, node));
		readActions.Add(() => WriteMidnightLineSetup(AddressConstants.oo(1), node));

		// Sorting by hour then minute makes the scene number, which is the list position, follow
		// time order.
		scenes = scenes.OrderBy((x) => x.Hour).ThenBy((x) => x.Minute).ToList();

		for (int j = AddressConstants.oo(1); j < scenes.Count; j += AddressConstants.oo(0))
		{
			// A for loop variable is shared across iterations, so tempj gives each lambda its own
			// index.
			int tempj = j;

			readActions.Add(() => WriteScene(scenes[tempj], tempj, node));
		}

		QueueActions(
			readActions, FeatureSet.LumiStep.Scenes,
			(ReadWriteStatus)AddressConstants.oo(3), node);
	}

	protected override void WriteEnabledStateToNode(bool enabled, NetworkNode node)
	{
		// Enabled and disabled map to different byte values in the first data slot, and a fixed
		// byte goes in the other slot.
		byte data1 = (byte)(enabled ? AddressConstants.oo(0) : AddressConstants.oo(1));

		var data = new byte[AddressConstants.oo(2)];
		data[AddressConstants.oo(1)] = data1;
		data[AddressConstants.oo(0)] = (byte)AddressConstants.oo(12);

		WriteCommandEntry(
			(ushort)AddressConstants.oo(13),
			(byte)AddressConstants.oo(0),
			data,
			node,
			AddressConstants.oo(0) != 0);
	}

	/// <summary>
	/// Combines two response bytes, with the one at oo(1) shifted left, into one count. The check
	/// passes only when it equals oo(1).
	/// </summary>
	protected void CheckSceneFlag(CommunicationMessage message)
	{
		int count = (message.Data[AddressConstants.oo(1)] << AddressConstants.oo(14)) | message.Data[AddressConstants.oo(0)];
		ChecksPassed &= count == AddressConstants.oo(1);
	}

	protected void ReadSunriseEnabled(CommunicationMessage message)
	{
		// Used as the callback for ReadOverrideEnabled; any nonzero byte reads as true.
		bool value = Convert.ToBoolean(message.Data[AddressConstants.oo(1)]);
		ChecksPassed &= (value ? 1 : 0) == AddressConstants.oo(1);
	}

	protected void ApplyEnabledResponse(CommunicationMessage message)
	{
		// Converting to int and back yields the same flag, so this check matches
		// ReadSunriseEnabled.
		bool value = (Convert.ToBoolean(message.Data[AddressConstants.oo(1)]) ? 1 : 0) == AddressConstants.oo(1);
		ChecksPassed &= (value ? 1 : 0) == AddressConstants.oo(1);
	}

	/// <summary>
	/// Fade is split into a shifted high part and a masked low part. The dim level is multiplied by
	/// the scale factor before splitting, so a level L is stored as L times that factor and read
	/// back by division as L.
	/// </summary>
	private void WriteScene(DynadimScriptScene scene, int sceneNumber, NetworkNode node)
	{
		byte[] data = new byte[AddressConstants.oo(15)];
		data[AddressConstants.oo(1)] = (byte)(scene.Fade >> AddressConstants.oo(14) & AddressConstants.oo(16));
		data[AddressConstants.oo(0)] = (byte)(scene.Fade & AddressConstants.oo(16));
		data[AddressConstants.oo(2)] = (byte)(scene.DimLevel * AddressConstants.oo(5) >> AddressConstants.oo(14) & AddressConstants.oo(16));
		data[AddressConstants.oo(7)] = (byte)(scene.DimLevel * AddressConstants.oo(5) & AddressConstants.oo(16));
		data[AddressConstants.oo(3)] = (byte)(scene.Minute & AddressConstants.oo(16));
		data[AddressConstants.oo(17)] = (byte)(scene.Hour & AddressConstants.oo(16));
		data[AddressConstants.oo(4)] = (byte)(sceneNumber & AddressConstants.oo(16));
		WriteCommandEntry(
			(ushort)AddressConstants.oo(13),
			(byte)AddressConstants.oo(18),
			data,
			node,
			AddressConstants.oo(0) != 0);
	}

	/// <summary>
	/// The shifted-and-masked part goes into one slot and the value truncated to a byte into the
	/// other.
	/// </summary>
	private void WriteMidnightLineSetup(int midnightLine, NetworkNode node)
	{
		byte segment = (byte)((midnightLine >> AddressConstants.oo(14)) & AddressConstants.oo(16));
		byte position = (byte)midnightLine;

		var data = new byte[AddressConstants.oo(2)];
		data[AddressConstants.oo(1)] = segment;
		data[AddressConstants.oo(0)] = position;

		WriteCommandEntry(
			(ushort)AddressConstants.oo(13),
			(byte)AddressConstants.oo(19),
			data,
			node,
			AddressConstants.oo(0) != 0);
	}

	/// <summary>
	/// Both branches allocate an array of the same length, and only the time-based branch sets a
	/// byte.
	/// </summary>
	private void WriteTimeBasedControl(bool timeBased, NetworkNode node)
	{
		byte[] data;
		if (timeBased)
		{
			data = new byte[AddressConstants.oo(0)];
			data[AddressConstants.oo(1)] = (byte)AddressConstants.oo(0);
		}
		else
		{
			data = new byte[AddressConstants.oo(0)];
		}

		WriteCommandEntry(
			(ushort)AddressConstants.oo(13),
			(byte)AddressConstants.oo(20),
			data,
			node,
			AddressConstants.oo(0) != 0);
	}

	private void WriteOverrideEnabled(bool overrideEnabled, NetworkNode node)
	{
		var data = new byte[AddressConstants.oo(0)];
		data[AddressConstants.oo(1)] = (byte)(overrideEnabled ? AddressConstants.oo(1) : AddressConstants.oo(0));

		WriteCommandEntry(
			(ushort)AddressConstants.oo(13),
			(byte)AddressConstants.oo(21),
			data,
			node,
			AddressConstants.oo(0) != 0);
	}

	private void ReadEnabledState(NetworkNode node)
	{
		ReadMemoryBank(
			(ushort)AddressConstants.oo(8),
			(byte)AddressConstants.oo(22),
			(byte)AddressConstants.oo(0),
			ApplyEnabledResponse,
			node);
	}

	private void ReadOverrideEnabled(NetworkNode node)
	{
		ReadMemoryBank(
			(ushort)AddressConstants.oo(8),
			(byte)AddressConstants.oo(23),
			(byte)AddressConstants.oo(0),
			ReadSunriseEnabled,
			node);
	}

	private void ReadSceneCount(NetworkNode node)
	{
		ReadMemoryBank(
			(ushort)AddressConstants.oo(8),
			(byte)AddressConstants.oo(3),
			(byte)AddressConstants.oo(2),
			CheckSceneFlag,
			node);
	}

	/// <summary>
	/// The row counts as enabled when the masked bits of the first data byte exceed oo(1).
	/// </summary>
	private void ReadCentralDimmingReturned(CommunicationMessage message)
	{
		AddEnabledRow((message.Data[AddressConstants.oo(1)] & AddressConstants.oo(24)) > AddressConstants.oo(1));
	}

	private void ReadActionsFromMemory(CommunicationMessage message, NetworkNode node)
	{
		// The count is stored before the header check, so it changes even when nothing further is
		// queued.
		ExpectedSceneCount = message.Data[AddressConstants.oo(1)];

		// Any other header value ends the pass here, and no scene rows are reported.
		if (message.Data[AddressConstants.oo(1)] != AddressConstants.oo(2))
		{
			return;
		}

		List<Action> readActions = new List<Action>();

		readActions.Add(() => ReadEnabledState(node));
		readActions.Add(() => ReadOverrideEnabled(node));
		readActions.Add(() => ReadSceneCount(node));

		// Uses the same start and step as SceneIndex in ReadScenesQueue, which reports rows when
		// SceneIndex equals ExpectedSceneCount.
		for (int i = AddressConstants.oo(1); i < ExpectedSceneCount; i += AddressConstants.oo(0))
		{
			readActions.Add(() => ReadScenesQueue(node));
		}

		// Runs inside the header read's callback, so the reads join the sub-queue already running
		// rather than starting a new one.
		base.QueueActionsToExistingSubQueue(
			readActions,
			FeatureSet.LumiStep.Scenes,
			(ReadWriteStatus)AddressConstants.oo(2),
			node);
	}

	private void ReadScenesQueue(CommunicationMessage message)
	{
		// The index advances before decoding, so skipped marker entries still count toward
		// ExpectedSceneCount.
		int index = SceneIndex;
		SceneIndex = index + AddressConstants.oo(0);

		int sceneNumber = message.Data[AddressConstants.oo(1)];
		int hour = message.Data[AddressConstants.oo(0)];
		int minute = message.Data[AddressConstants.oo(2)];
		// The stored level is divided by the same factor WriteScene multiplied it by.
		int dimLevel = ((message.Data[AddressConstants.oo(7)] << AddressConstants.oo(14)) + message.Data[AddressConstants.oo(3)]) / AddressConstants.oo(5);
		int fade = (message.Data[AddressConstants.oo(17)] << AddressConstants.oo(14)) + message.Data[AddressConstants.oo(4)];

		if (hour != AddressConstants.oo(25) && minute != AddressConstants.oo(25))
		{
			Scenes.Add(new DynadimScriptScene(fade, dimLevel, hour, minute, sceneNumber));
		}

		// Rows are reported once, when the last expected response has advanced SceneIndex.
		if (SceneIndex == ExpectedSceneCount)
		{
			AddSceneRows(Scenes, ChecksPassed);
		}
	}

	/// <summary>
	/// Overload that issues the scene read; the response goes to the CommunicationMessage overload.
	/// </summary>
	private void ReadScenesQueue(NetworkNode node)
	{
		ReadMemoryBank(
			(ushort)AddressConstants.oo(8),
			(byte)AddressConstants.oo(14),
			(byte)AddressConstants.oo(15),
			ReadScenesQueue,
			node);
	}

	private void ReadSceneEntries(NetworkNode node)
	{
		ReadMemoryBank(
			(ushort)AddressConstants.oo(8),
			(byte)AddressConstants.oo(15),
			(byte)AddressConstants.oo(0),
			message => ReadActionsFromMemory(message, node),
			node);
	}
}
